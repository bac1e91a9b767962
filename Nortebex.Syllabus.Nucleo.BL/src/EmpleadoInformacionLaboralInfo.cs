using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Data;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Esta entidad, representa la información laboral del empleado
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=EmpleadoInformacionLaboralInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class EmpleadoInformacionLaboralInfo : SyReadOnlyChildBase<EmpleadoInformacionLaboralInfo>
    {
        #region "Propiedades"

        /// <summary>
        /// Dependencia del empleado
        /// </summary>
        public string Dependencia { get; internal set; }

        /// <summary>
        /// Cargo actual del empleado
        /// </summary>
        public string Cargo { get; internal set; }

        /// <summary>
        /// Tiempo de servicio (Años) del empleado
        /// </summary>
        public string AnosServicio { get; internal set; }

        /// <summary>
        /// Jornada laboral del empleado
        /// </summary>
        public string JornadaLaboral { get; internal set; }

        #endregion

        /// <summary>
        /// Called per row by the owning list while it reads its rows.
        /// </summary>
        internal static EmpleadoInformacionLaboralInfo GetEmpleadoInformacionLaboralInfo(SafeDataReader childData)
        {
            return Csla.DataPortal.FetchChild<EmpleadoInformacionLaboralInfo>(childData);
        }

        private EmpleadoInformacionLaboralInfo()
        {
            //CONSTRUCTOR PREDETERMINADO
        }
    }
}
