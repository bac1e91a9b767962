using System;
using Nortebex.Syllabus.Recursos.BL;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    /// <summary>
    /// Clase que maneja los criterios de busqueda para obtener los programas comparados por modalidad, nivel y sistema 
    /// </summary>
    [Serializable]
    public class ProgramaAcademicoModNacSieCriteria : SyCriteriaBase<ProgramaAcademicoModNacSieCriteria>
    {
        /// <summary>
        /// Obtiene o asigna el id de la modalidad seleccionada
        /// </summary>
        private static readonly PropertyInfo<Int32> ModalidadIdsProperty = RegisterProperty<Int32>(new PropertyInfo<Int32>("ModalidadIds", "Id(s) de las modalidades que se desea filtrar", Int32.MinValue));
        public Int32 ModalidadIds
        {
            get { return GetProperty<Int32>(ModalidadIdsProperty); }
            set { SetProperty<Int32>(ModalidadIdsProperty,value); }
        }

        /// <summary>
        /// Obtiene o asigna el id del nivel 
        /// </summary>
        private static readonly PropertyInfo<Int32> NivelAcademicoIdsProperty = RegisterProperty<Int32>(new PropertyInfo<Int32>("NivelAcademicoIds", "Id(s) de los niveles academicos que se desean filtrar", Int32.MinValue));
        public Int32 NivelAcademicoIds
        {
            get { return GetProperty<Int32>(NivelAcademicoIdsProperty); }
            set { SetProperty<Int32>(NivelAcademicoIdsProperty,value); }
        }
         
        /// <summary>
        /// Obtiene o asigna el id del sistema de estudio
        /// </summary>
        private static readonly PropertyInfo<Int32> SistemaEstudioIdProperty = RegisterProperty<Int32>(new PropertyInfo<Int32>("SistemaEstudioId", "Id del sistema de estudio que se desea filtrar", Int32.MinValue));
        public Int32 SistemaEstudioId
        {
            get { return GetProperty<Int32>(SistemaEstudioIdProperty); }
            set { SetProperty<Int32>(SistemaEstudioIdProperty,value); }
        }

        /// <summary>
        /// Permite crear una instancia de la clase ProgramaAcademicoModNacSieCriteria
        /// </summary>
        /// <returns>Instancia de la clase ProgramaAcademicoModNacSieCriteria</returns>
        public static ProgramaAcademicoModNacSieCriteria NewProgramaAcademicoModNacSieCriteria()
        {
            return DataPortal.Create<ProgramaAcademicoModNacSieCriteria>();
        }

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        private ProgramaAcademicoModNacSieCriteria()
        {
        }
    }
}
