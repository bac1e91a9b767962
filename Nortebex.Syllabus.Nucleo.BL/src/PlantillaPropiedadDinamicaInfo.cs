using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Entidad que representa un registro de la tabla PlantillaPropiedadDinamica
    /// </summary>
    [Serializable]
    public class PlantillaPropiedadDinamicaInfo : SyReadOnlyChildBase<PlantillaPropiedadDinamicaInfo>
    {
        #region "Propiedades"
        /// <summary>
        /// Nombre del registro
        /// </summary>
        public string Nombre { get; internal set; }

        /// <summary>
        /// Tipo de valor
        /// </summary>
        public int TipoValor { get; internal set; }

        /// <summary>
        /// Código de la entidad a la cual se asigna éste registro
        /// </summary>
        public string CodigoEntidad { get; internal set; }

        /// <summary>
        /// Etiqueta utilizada para mostrar al usuario
        /// </summary>
        public string Etiqueta { get; internal set; }

        /// <summary>
        /// Código del tipo de valor
        /// </summary>
        public string CodigoTipoValor { get; internal set; }

        /// <summary>
        /// Código del catálogo utilizado
        /// </summary>
        public string CodigoCatalogo { get; internal set; }

        /// <summary>
        /// Valor por defecto
        /// </summary>
        public object ValorDefecto { get; internal set; }

        #endregion

        #region "Métodos Factory"

        /// <summary>
        /// Called once per row while the owning list reads the rows; each row becomes one read-only
        /// child.
        /// </summary>
        internal static PlantillaPropiedadDinamicaInfo GetPlantillaPropiedadDinamicaInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<PlantillaPropiedadDinamicaInfo>(childData);
        }

        private PlantillaPropiedadDinamicaInfo()
        { /* Evitar instanciación directa */ }
        #endregion

    }
}
