using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloComponenteEducativo.BL
{
    /// <summary>
    /// Componente educativo de solo lectura, elemento de <see cref="ComponenteEducativoList"/>.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ComponenteEducativoInfo;Assembly=Nortebex.Syllabus.ModuloComponenteEducativo.BL")]
    public class ComponenteEducativoInfo : SyReadOnlyChildBase<ComponenteEducativoInfo>
    {
        /// <summary>
        /// Identificador del reconocimiento del componente.
        /// </summary>
        public int CoeId { get; internal set; }
        /// <summary>
        /// Filled by ComponenteEducativoDao.LoadFields. CoeId comes from coe_id and the *Nombre
        /// values from the joined name columns.
        /// </summary>
        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }
        public string UnidadAcademicaNombre { get; internal set; }
        public string NivelAcademicoNombre { get; internal set; }
        public string ComponenteTipoNombre { get; internal set; }
        public int EjeFormacionId { get; internal set; }
        public string EjeFormacionNombre { get; internal set; }
        /// <summary>
        /// Read from coe_numero_creditos with Convert.ToInt32, so a numeric column value such as
        /// 4.0 arrives as 4.
        /// </summary>
        public int CreditosAcademicos { get; internal set; }

        /// <summary>
        /// Obtiene un componente educativo por su Id.
        /// </summary>
        public static ComponenteEducativoInfo Get(int id)
        {
            // The ObjectFactory attribute sends this fetch to the factory named in its string, not
            // to a DataPortal_Fetch on this class.
            return DataPortal.Fetch<ComponenteEducativoInfo>(new SingleCriteria<ComponenteEducativoInfo, int>(id));
        }

        private ComponenteEducativoInfo()
        { /* Require use of factory methods */ }
    }
}
