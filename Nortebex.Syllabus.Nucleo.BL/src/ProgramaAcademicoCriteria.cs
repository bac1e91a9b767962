using System;
using Csla;
using System.ComponentModel.DataAnnotations;
using Csla.Serialization;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Core;
using Csla.Validation;
using Nortebex.Syllabus.Framework.Validations;
using System.Xml.Serialization;
using Nortebex.Syllabus.Framework;


namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase creada con la finalidad de controlar el criterio para recuperar la lista de Programa Academico
    /// </summary>
    [Serializable]
    public class ProgramaAcademicoCriteria : SyCriteriaBase<ProgramaAcademicoCriteria>, ICriteria
    {
		/// <summary>
		/// These are registered as managed CSLA properties, so values go through GetProperty and
		/// SetProperty and take part in rules and serialization.
		/// </summary>
		private static PropertyInfo<Int32> EnteIdProperty = RegisterProperty<Int32>(new PropertyInfo<Int32>("EnteId", "EnteId"));
		private static PropertyInfo<Int32> ProgramaAcademicoIdProperty = RegisterProperty<Int32>(new PropertyInfo<Int32>("ProgramaAcademicoId", "ProgramaAcademicoId"));
		private static PropertyInfo<Int32> PeriodoAcademicoIdProperty = RegisterProperty<Int32>(new PropertyInfo<Int32>("PeriodoAcademicoId", "PeriodoAcademicoId"));

        /// <summary>
        /// Obtener tipo de implementacion manejador
        /// </summary>
        public Type ObjectType
        {
            get
            {
                // Reports the criteria's own type, as the ICriteria contract requires.
                return typeof(ProgramaAcademicoCriteria);
            }
        }

        /// <summary>
        /// Obtiene o estable enteId
        /// </summary>
		public Int32 EnteId
		{
			get
			{
				return GetProperty<Int32>(EnteIdProperty);
			}
			set
			{
				SetProperty<Int32>(EnteIdProperty, value);
			}
		}

		/// <summary>
		/// Obtiene o establece programaAcademicoId
		/// </summary>
		public Int32 ProgramaAcademicoId
		{
			get
			{
				return GetProperty<Int32>(ProgramaAcademicoIdProperty);
			}
			set
			{
				SetProperty<Int32>(ProgramaAcademicoIdProperty, value);
			}
		}

		/// <summary>
		/// Obtiene o establece periodoAcademicoId
		/// </summary>
		public Int32 PeriodoAcademicoId
		{
			get
			{
				return GetProperty<Int32>(PeriodoAcademicoIdProperty);
			}
			set
			{
				SetProperty<Int32>(PeriodoAcademicoIdProperty, value);
			}
		}

        /// <summary>
        /// Nuevo criterio de lista programa academico
        /// </summary>
        /// <returns>Criterio creando la lista programa academico</returns>
        public static ProgramaAcademicoCriteria NewProgramaAcademicoCriteria()
        {
            // Created through the data portal instead of new, so the CSLA create lifecycle and
            // default values apply.
            return Csla.DataPortal.Create<ProgramaAcademicoCriteria>();
        }
    }
}
