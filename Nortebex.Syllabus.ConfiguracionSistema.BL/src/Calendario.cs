/*
 * Calendario is an editable root business object for a service's calendar in an academic period.
 * It is created with New and read with Get through the DataPortal. The object factory named in
 * ObjectFactory does the data access. The Actividades list is built only the first time it is
 * read, and it is saved together with the calendar. EsUtilizado passes the calendar's Id to a
 * command that reports whether the calendar is in use. The private constructor means callers can
 * only get instances from the factory methods.
 */
using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Calendario de un servicio en un período académico, con sus actividades (<see
    /// cref="CalendarioActividads"/>), que se guardan con él.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=Calendario;Assembly=Nortebex.Syllabus.ConfiguracionSistema.BL")]
    public class Calendario : SyEditableRootBase<Calendario>
    {
        #region Propiedades

        /// <summary>
        /// Each PropertyInfo is static, so each property is registered once for the type. The
        /// accessors go through GetProperty and SetProperty, so CSLA tracks changes and runs rules
        /// on every assignment.
        /// </summary>
        private static readonly PropertyInfo<string> CodigoProperty = RegisterProperty<string>(p => p.Codigo);
        public string Codigo
        {
            get { return GetProperty(CodigoProperty); }
            set { SetProperty(CodigoProperty, value); }
        }

        private static readonly PropertyInfo<string> NombreProperty = RegisterProperty<string>(p => p.Nombre);
        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }

        private static readonly PropertyInfo<string> DescripcionProperty = RegisterProperty<string>(p => p.Descripcion);
        public string Descripcion
        {
            get { return GetProperty(DescripcionProperty); }
            set { SetProperty(DescripcionProperty, value); }
        }

        private static readonly PropertyInfo<int> ServicioIdProperty = RegisterProperty<int>(p => p.ServicioId);
        public int ServicioId
        {
            get { return GetProperty(ServicioIdProperty); }
            set { SetProperty(ServicioIdProperty, value); }
        }

        private static readonly PropertyInfo<int> PeriodoAcademicoIdProperty = RegisterProperty<int>(p => p.PeriodoAcademicoId);
        public int PeriodoAcademicoId
        {
            get { return GetProperty(PeriodoAcademicoIdProperty); }
            set { SetProperty(PeriodoAcademicoIdProperty, value); }
        }

        private static readonly PropertyInfo<CalendarioActividads> ActividadesProperty = RegisterProperty<CalendarioActividads>(p => p.Actividades);
        /// <summary>
        /// Actividades del calendario; se leen la primera vez que se piden.
        /// </summary>
        public CalendarioActividads Actividades
        {
            get
            {
                // Checking FieldExists first makes the load happen only once. LoadProperty stores
                // the list without marking the calendar as changed. A calendar that is still new
                // skips the fetch and gets an empty list from CalendarioActividads.New. A saved
                // calendar gets its stored activities through CalendarioActividads.Get, which
                // reads them by this calendar's Id.
                if (!FieldManager.FieldExists(ActividadesProperty))
                    LoadProperty(ActividadesProperty, IsNew ? CalendarioActividads.New() : CalendarioActividads.Get(this));
                return GetProperty(ActividadesProperty);
            }
        }

        #endregion

        #region Factory Methods

        public static Calendario New()
        {
            return DataPortal.Create<Calendario>();
        }

        public static Calendario Get(int id)
        {
            // The id is wrapped in a SingleCriteria, and the DataPortal passes it to the object
            // factory for the read.
            return DataPortal.Fetch<Calendario>(new SingleCriteria<Calendario, int>(id));
        }

        /// <summary>
        /// Indica si el calendario está en uso (<see cref="CalendarioEsUtilizadoCmd"/>).
        /// </summary>
        public bool EsUtilizado()
        {
            // This runs a separate command with the Id, so it works without loading Actividades.
            return CalendarioEsUtilizadoCmd.Execute(Id);
        }

        private Calendario()
        { /* Require use of factory methods */ }

        #endregion
    }
}
