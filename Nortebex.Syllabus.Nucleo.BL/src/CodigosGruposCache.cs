#region Referencias

using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Csla.Base;

#endregion

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Contiene los codigos de los grupos de cache
    /// </summary>
    public static class CodigosGruposCache
    {
        #region Constantes

        /// <summary>
        /// Cache group names; entries cached under one group are looked up by this exact string.
        /// </summary>
        public const string GRUPO_CACHE_FUNCIONALIDAD = "Funcionalidad";

        /// <summary>
        /// Cache group for the academic offer.
        /// </summary>
        public const string GRUPO_CACHE_OFERTA_ACADEMICA = "OfertaAcademica";
        #endregion


    }
}
