/*
 * Describes one column of an advanced-search result list: the bound property, its header,
 * visibility, width and whether it is the identifier.
 */
namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public interface IItemListadoBusquedaAvanzada
    {
        string NombrePropiedad { get; set; }
        string Etiqueta { get; set; }
        bool EsPropiedadIdentificador { get; set; }

        bool EsVisible { get; set; } 
        int AnchoColumna { get; set; }

        bool AutoExpandColumn { get; set; }  
    }
}
