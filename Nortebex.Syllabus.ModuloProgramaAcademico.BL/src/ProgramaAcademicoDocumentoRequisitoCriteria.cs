using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    /// <summary>
    /// Clase que maneja los criterios de busqueda para obtener los documentos de requisito de estudio
    /// </summary>
    [Serializable]
    public class ProgramaAcademicoDocumentoRequisitoCriteria : SyCriteriaBase<ProgramaAcademicoDocumentoRequisitoCriteria>
    {
        /// <summary>
        /// Declara un campo del tipo para el manejo del identificador del estudio que puede recibirse como filtro
        /// </summary>
        private static readonly PropertyInfo<int> ProgramaAcademicoIdProperty =
            RegisterProperty<int>(new PropertyInfo<int>("ProgramaAcademicoId", "Id del programa académico", int.MinValue));
        /// <summary>
        /// Permite el acceso, modificación y asignación del id del estudio
        /// </summary>
        public int ProgramaAcademicoId
        {
            get { return GetProperty<int>(ProgramaAcademicoIdProperty); }
            set { SetProperty<int>(ProgramaAcademicoIdProperty, value); }
        }

        /// <summary>
        /// Declara un campo del tipo para el manejo del identificador del ente que puede recibirse como filtro
        /// </summary>
        private static readonly PropertyInfo<int> EnteIdProperty =
            RegisterProperty<int>(new PropertyInfo<int>("EnteId", "Id del ente", int.MinValue));
        /// <summary>
        /// Permite el acceso, modificación y asignación del id del ente
        /// </summary>
        public int EnteId
        {
            get { return GetProperty<int>(EnteIdProperty); }
            set { SetProperty<int>(EnteIdProperty, value); }
        }

        /// <summary>
        /// Declara un campo del tipo para el manejo del servicio que puede recibirse como filtro
        /// </summary>
        private static readonly PropertyInfo<string> ServicioProperty =
            RegisterProperty<string>(new PropertyInfo<string>("Servicio", "Código del ServicioPA", string.Empty));
        /// <summary>
        /// Permite el acceso, modificación y asignación del servicio
        /// </summary>
        public string Servicio
        {
            get { return GetProperty<string>(ServicioProperty); }
            set { SetProperty<string>(ServicioProperty, value); }
        }

        /// <summary>
        /// Permite crear una instancia de la clase ProgramaAcademicoDocumentoRequisitoCriteria
        /// </summary>
        /// <returns>Instancia de la clase ProgramaAcademicoDocumentoRequisitoCriteria</returns>
        public static ProgramaAcademicoDocumentoRequisitoCriteria New()
        {
            return DataPortal.Create<ProgramaAcademicoDocumentoRequisitoCriteria>();
        }

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        private ProgramaAcademicoDocumentoRequisitoCriteria()
        {
        }
    }
}
