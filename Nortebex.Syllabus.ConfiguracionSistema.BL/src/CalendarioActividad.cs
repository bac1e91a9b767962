using System;
using System.Linq;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Actividad de un servicio puesta en un calendario: fechas de inicio y fin y los ámbitos
    /// (valores
    /// de las variables de negocio) a los que se aplica. Es hija de <see
    /// cref="CalendarioActividads"/>
    /// y sus ámbitos se guardan con ella.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=CalendarioActividad;Assembly=Nortebex.Syllabus.ConfiguracionSistema.BL")]
    public class CalendarioActividad : SyEditableChildBase<CalendarioActividad>
    {
        #region Propiedades

        private static readonly PropertyInfo<int> ServicioActividadIdProperty = RegisterProperty<int>(p => p.ServicioActividadId);
        /// <summary>
        /// Identificador de la actividad del servicio que se programa.
        /// </summary>
        public int ServicioActividadId
        {
            get { return GetProperty(ServicioActividadIdProperty); }
            set { SetProperty(ServicioActividadIdProperty, value); }
        }

        private static readonly PropertyInfo<DateTime> FechaInicioProperty = RegisterProperty<DateTime>(p => p.FechaInicio);
        public DateTime FechaInicio
        {
            get { return GetProperty(FechaInicioProperty); }
            set { SetProperty(FechaInicioProperty, value); }
        }

        private static readonly PropertyInfo<DateTime> FechaFinProperty = RegisterProperty<DateTime>(p => p.FechaFin);
        public DateTime FechaFin
        {
            get { return GetProperty(FechaFinProperty); }
            set { SetProperty(FechaFinProperty, value); }
        }

        private static readonly PropertyInfo<DateTime> FechaInicioAuxProperty = RegisterProperty<DateTime>(p => p.FechaInicioAux);
        /// <summary>
        /// Fecha de inicio tal como se leyó de la base de datos.
        /// </summary>
        public DateTime FechaInicioAux
        {
            get { return GetProperty(FechaInicioAuxProperty); }
            internal set { SetProperty(FechaInicioAuxProperty, value); }
        }

        private static readonly PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(p => p.VersionRegistro);
        public int VersionRegistro
        {
            get { return GetProperty(VersionRegistroProperty); }
            internal set { SetProperty(VersionRegistroProperty, value); }
        }

        private static readonly PropertyInfo<char> VigenteProperty = RegisterProperty<char>(p => p.Vigente);
        /// <summary>
        /// Marca de vigencia leída de la base de datos (S/N).
        /// </summary>
        public char Vigente
        {
            get { return GetProperty(VigenteProperty); }
            internal set { SetProperty(VigenteProperty, value); }
        }

        private CalendarioActividadAmbitos _ambitos = new CalendarioActividadAmbitos();
        /// <summary>
        /// Ámbitos de la actividad; agregar o quitar uno marca la actividad como modificada.
        /// </summary>
        public CalendarioActividadAmbitos Ambitos
        {
            get { return _ambitos; }
            internal set { _ambitos = value; }
        }

        public override bool IsSelfDirty
        {
            get { return base.IsSelfDirty || _ambitos.Modificados; }
        }

        #endregion

        #region Equals

        /// <summary>
        /// Dos actividades son la misma configuración si programan la misma actividad del servicio,
        /// en las mismas fechas y con los mismos ámbitos (variable de negocio y valor).
        /// </summary>
        public override bool Equals(CalendarioActividad other)
        {
            return ServicioActividadId == other.ServicioActividadId
                && FechaInicio == other.FechaInicio
                && FechaFin == other.FechaFin
                && Ambitos.Count() == other.Ambitos.Count()
                && Ambitos.All(a => other.Ambitos.Any(o => o.VariableNegocioId == a.VariableNegocioId && o.Valor == a.Valor));
        }

        public override int GetHashCode()
        {
            return ServicioActividadId;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Crea una actividad nueva, sin ámbitos.
        /// </summary>
        public static CalendarioActividad New()
        {
            return DataPortal.Create<CalendarioActividad>();
        }

        private CalendarioActividad()
        { /* Require use of factory methods */ }

        #endregion
    }
}
