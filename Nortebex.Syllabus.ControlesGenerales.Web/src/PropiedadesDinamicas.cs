/*
 * Builds a form-layout panel holding one input per dynamic-property template, created through
 * ControlesFactory.CrearControl. Templates whose type code the factory does not recognise are
 * skipped.
 */
using Nortebex.Syllabus.Nucleo.BL;
using Ext.Net;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class PropiedadesDinamicas
    {
        private Ext.Net.Panel _Contenedor;
        public Ext.Net.Panel Contenedor
        {
            get { return _Contenedor; }
            set { _Contenedor = value; }
        }
        /// <summary>
        /// Each call replaces Contenedor with a fresh panel, so controls from an earlier call are
        /// not kept. Example: templates coded TDTEXTO, TDFECHA and an unknown code yield a panel
        /// with two fields.
        /// </summary>
        public void CrearParametros(PlantillaPropiedadDinamicas listaPlantillas)
        {
            this.Contenedor = new Panel();
            this.Contenedor.Layout = "Form";
            Ext.Net.Component ct;
            foreach (PlantillaPropiedadDinamica plantilla in listaPlantillas)
            {
                ct = ControlesFactory.CrearControl(plantilla);
                if (ct != null)
                {
                    // Stretches each field to 95% of the panel width.
                    ct.AnchorHorizontal = "95%";
                    this.Contenedor.Items.Add(ct);
                }
            }
        }
    }
}
