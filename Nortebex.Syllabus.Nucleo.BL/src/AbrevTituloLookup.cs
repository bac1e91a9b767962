using System;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase que implementa la configuracion del catalogo ABREVTITULO
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=AbrevTituloLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class AbrevTituloLookup : SyCatalogoLookupBase<AbrevTituloLookup>
    {
        /// <summary>
        /// Obtiene una lista de items del catálogo ABREVTITULO.
        /// </summary>
        /// <returns></returns>
        public static AbrevTituloLookup GetAbrevTituloLookup()
        {

            // Fetches the ABREVTITULO catalog with the flag set to true, like TIPOVIVIENDA.
            return DataPortal.Fetch<AbrevTituloLookup>(new LookupCriteria<AbrevTituloLookup>("ABREVTITULO", true));
        }

        private AbrevTituloLookup()
        {
        }
    }
    
}
