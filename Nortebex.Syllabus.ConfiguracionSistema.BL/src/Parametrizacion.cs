using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Parametrización de una actividad de servicio para un período de fechas: los valores de sus
    /// ámbitos (<see cref="ParametrizacionDetalle"/>), que se guardan con ella.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=Parametrizacion;Assembly=Nortebex.Syllabus.ConfiguracionSistema.BL")]
    public class Parametrizacion : SyEditableRootBase<Parametrizacion>
    {
        #region Propiedades

        private static readonly PropertyInfo<int> ActividadServicioIdProperty = RegisterProperty<int>(p => p.ActividadServicioId);
        /// <summary>
        /// Identificador de la actividad del servicio parametrizada.
        /// </summary>
        public int ActividadServicioId
        {
            get { return GetProperty(ActividadServicioIdProperty); }
            set { SetProperty(ActividadServicioIdProperty, value); }
        }

        private static readonly PropertyInfo<DateTime> FechaDesdeProperty = RegisterProperty<DateTime>(p => p.FechaDesde);
        public DateTime FechaDesde
        {
            get { return GetProperty(FechaDesdeProperty); }
            set { SetProperty(FechaDesdeProperty, value); }
        }

        private static readonly PropertyInfo<DateTime> FechaHastaProperty = RegisterProperty<DateTime>(p => p.FechaHasta);
        public DateTime FechaHasta
        {
            get { return GetProperty(FechaHastaProperty); }
            set { SetProperty(FechaHastaProperty, value); }
        }

        private List<ParametrizacionDetalle> _detalles = new List<ParametrizacionDetalle>();
        private List<ParametrizacionDetalle> _leidos = new List<ParametrizacionDetalle>();
        /// <summary>
        /// Valores de los ámbitos. Se guardan todos junto con la parametrización; agregar o quitar
        /// uno la marca como modificada.
        /// </summary>
        public List<ParametrizacionDetalle> Detalles
        {
            get { return _detalles; }
            internal set { _detalles = value; _leidos = new List<ParametrizacionDetalle>(value); }
        }

        public override bool IsSelfDirty
        {
            get { return base.IsSelfDirty || !_detalles.SequenceEqual(_leidos); }
        }

        #endregion

        #region Factory Methods

        public static Parametrizacion New()
        {
            return DataPortal.Create<Parametrizacion>();
        }

        public static Parametrizacion Get(int id)
        {
            return DataPortal.Fetch<Parametrizacion>(new SingleCriteria<Parametrizacion, int>(id));
        }

        private Parametrizacion()
        { /* Require use of factory methods */ }

        #endregion
    }
}
