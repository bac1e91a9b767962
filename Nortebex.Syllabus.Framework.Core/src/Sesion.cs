using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Sesión de un usuario en un canal: su estado y sus fechas de inicio y fin.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=Sesion;Assembly=Nortebex.Syllabus.Framework.Core")]
    public class Sesion : SyEditableRootBase<Sesion>
    {
        #region Propiedades

        private static PropertyInfo<int> CuentaIdProperty = RegisterProperty<int>(c => c.CuentaId);
        private static PropertyInfo<int> CanalIdProperty = RegisterProperty<int>(c => c.CanalId);
        private static PropertyInfo<string> LoginProperty = RegisterProperty<string>(c => c.Login);
        private static PropertyInfo<int> EstadoIdProperty = RegisterProperty<int>(c => c.EstadoId);
        private static PropertyInfo<DateTime> FechaInicioProperty = RegisterProperty<DateTime>(c => c.FechaInicio);
        private static PropertyInfo<DateTime> FechaFinProperty = RegisterProperty<DateTime>(c => c.FechaFin);

        public int CuentaId
        {
            get { return GetProperty(CuentaIdProperty); }
            set { SetProperty(CuentaIdProperty, value); }
        }

        public int CanalId
        {
            get { return GetProperty(CanalIdProperty); }
            set { SetProperty(CanalIdProperty, value); }
        }

        public string Login
        {
            get { return GetProperty(LoginProperty); }
            set { SetProperty(LoginProperty, value); }
        }

        /// <summary>
        /// Item del catálogo de estados de sesión (ACTIVA, FINALIZADA).
        /// </summary>
        public int EstadoId
        {
            get { return GetProperty(EstadoIdProperty); }
            set { SetProperty(EstadoIdProperty, value); }
        }

        public DateTime FechaInicio
        {
            get { return GetProperty(FechaInicioProperty); }
            set { SetProperty(FechaInicioProperty, value); }
        }

        /// <summary>
        /// Fin de la sesión: la hora de cierre, o mientras está activa la hora en que expira.
        /// </summary>
        public DateTime FechaFin
        {
            get { return GetProperty(FechaFinProperty); }
            set { SetProperty(FechaFinProperty, value); }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory Method para la creación de Sesiones.
        /// </summary>
        /// <returns>Retorna una instancia de Sesion.</returns>
        public static Sesion New()
        {
            return DataPortal.Create<Sesion>();
        }

        /// <summary>
        /// Cierra la sesión: la marca FINALIZADA con la fecha del sistema como fin.
        /// </summary>
        /// <param name="sesionId">Identificador de la sesión</param>
        public static void FinalizarSesion(int sesionId)
        {
            Sesion sesion = DataPortal.Fetch<Sesion>(new SingleCriteria<Sesion, int>(sesionId));
            sesion.EstadoId = EstadoSesionLookup.Get().ObtenerItemId(ConstantesFramework.ESTADO_SESION_FINALIZADA);
            sesion.FechaFin = GetFechaSistemaCmd.Execute();
            sesion.Save();
        }

        /// <summary>
        /// Extiende la sesión: su fin pasa a ser la fecha del sistema más los minutos dados.
        /// </summary>
        /// <param name="sesionId">Identificador de la sesión</param>
        /// <param name="minutos">Minutos de vigencia (el Timeout de la sesión web)</param>
        public static void ActualizarTiempoSesion(int sesionId, int minutos)
        {
            Sesion sesion = DataPortal.Fetch<Sesion>(new SingleCriteria<Sesion, int>(sesionId));
            sesion.FechaFin = GetFechaSistemaCmd.Execute().AddMinutes(minutos);
            sesion.Save();
        }

        private Sesion()
        {
        }

        #endregion
    }
}
