using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Evaluacion.BL
{
    /// <summary>
    /// Criterio de búsqueda del registro académico de un estudiante
    /// (<see cref="IServicioRegistroAcademico"/>).
    /// </summary>
    [Serializable]
    public class RegistroAcademicoCriteria : SyCriteriaBase<RegistroAcademicoCriteria>
    {
        #region Propiedades

        /// <summary>
        /// Unset, the value is 0, not null, because the property is an int, and 0 is what goes to
        /// the procedure.
        /// </summary>
        private static readonly PropertyInfo<int> EnteIdProperty = RegisterProperty<int>(p => p.EnteId);
        /// <summary>
        /// Identificador del estudiante.
        /// </summary>
        public int EnteId
        {
            get { return GetProperty(EnteIdProperty); }
            set { SetProperty(EnteIdProperty, value); }
        }

        /// <summary>
        /// Program whose record entries are searched. RegistroAcademicoDao sends it as en_pra_id.
        /// </summary>
        private static readonly PropertyInfo<int> ProgramaAcademicoIdProperty = RegisterProperty<int>(p => p.ProgramaAcademicoId);
        public int ProgramaAcademicoId
        {
            get { return GetProperty(ProgramaAcademicoIdProperty); }
            set { SetProperty(ProgramaAcademicoIdProperty, value); }
        }

        /// <summary>
        /// RegistroAcademicoDao sends the whole string as one parameter, so any splitting of the
        /// list happens in the database.
        /// </summary>
        private static readonly PropertyInfo<string> EstadoRegistroAcademicoCodigoProperty = RegisterProperty<string>(p => p.EstadoRegistroAcademicoCodigo);
        /// <summary>
        /// Códigos de los estados de registro buscados, separados por comas.
        /// </summary>
        public string EstadoRegistroAcademicoCodigo
        {
            get { return GetProperty(EstadoRegistroAcademicoCodigoProperty); }
            set { SetProperty(EstadoRegistroAcademicoCodigoProperty, value); }
        }

        private static readonly PropertyInfo<string> TipoOrigenCodigoProperty = RegisterProperty<string>(p => p.TipoOrigenCodigo);
        /// <summary>
        /// Código del tipo de origen de los registros.
        /// </summary>
        public string TipoOrigenCodigo
        {
            get { return GetProperty(TipoOrigenCodigoProperty); }
            set { SetProperty(TipoOrigenCodigoProperty, value); }
        }

        #endregion

        /// <summary>
        /// Goes through the data portal, which initializes the object. The constructor is private,
        /// so this is the way to get an instance.
        /// </summary>
        public static RegistroAcademicoCriteria New()
        {
            return DataPortal.Create<RegistroAcademicoCriteria>();
        }

        private RegistroAcademicoCriteria()
        { /* Require use of factory methods */ }
    }
}
