/*
 * Search filter for program lists. Every field is optional: the ids are nullable, the strings may
 * stay null, and Estructura defaults to false, so a caller sets only the filters it needs. It can
 * be built with New through the DataPortal or directly with the public constructor.
 */
using System;
using Csla;
using Csla.Core;
using Csla.Serialization;
using Csla.Security;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    [Serializable]
	public class ProgramaAcademicoListCriteria : SyCriteriaBase<ProgramaAcademicoListCriteria>
    {
        #region Propiedades
        /// <summary>
        /// Always returns this criteria's own type, a fixed value rather than the type of the list
        /// being searched.
        /// </summary>
        public Type ObjectType
        {
            get { return typeof(ProgramaAcademicoListCriteria); }
        }

		/// <summary>
		/// Only UnidadAcademicaId, Codigo and Nombre carry validation attributes; NivelAcademicoId,
		/// ModalidadId, Estado and Estructura are taken as given.
		/// </summary>
		private static PropertyInfo<int?> UnidadAcademicaIdProperty = RegisterProperty<int?>(c => c.UnidadAcademicaId);
		[IdentificadorEnteroValido]
		public int? UnidadAcademicaId
		{
			get { return GetProperty(UnidadAcademicaIdProperty); }
			set { SetProperty(UnidadAcademicaIdProperty, value); }
		}
        
		private static PropertyInfo<int?> NivelAcademicoIdProperty = RegisterProperty<int?>(c => c.NivelAcademicoId);
		public int? NivelAcademicoId
		{
			get { return GetProperty(NivelAcademicoIdProperty); }
			set { SetProperty(NivelAcademicoIdProperty, value); }
		}
        
		private static PropertyInfo<int?> ModalidadIdProperty = RegisterProperty<int?>(c => c.ModalidadId);
		public int? ModalidadId
		{
			get { return GetProperty(ModalidadIdProperty); }
			set { SetProperty(ModalidadIdProperty, value); }
		}
        
		private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(c => c.Codigo);
		[CodigoEntidad]
		public string Codigo
		{
			get { return GetProperty(CodigoProperty); }
			set { SetProperty(CodigoProperty, value); }
		}
        
		private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(c => c.Nombre);
		[Nombre]
		public string Nombre
		{
			get { return GetProperty(NombreProperty); }
			set { SetProperty(NombreProperty, value); }
		}
        
		/// <summary>
		/// Plain string with no catalog check in this class.
		/// </summary>
		private static PropertyInfo<string> EstadoProperty = RegisterProperty<string>(c => c.Estado);
		public string Estado
		{
			get { return GetProperty(EstadoProperty); }
			set { SetProperty(EstadoProperty, value); }
		}
        
		private static PropertyInfo<bool> EstructuraProperty = RegisterProperty<bool>(c => c.Estructura);
		public bool Estructura
		{
			get { return GetProperty(EstructuraProperty); }
			set { SetProperty(EstructuraProperty, value); }
		}
        #endregion

		#region factory methods

        public static ProgramaAcademicoListCriteria New()
        {
            return DataPortal.Create<ProgramaAcademicoListCriteria>();
        }

        /// <summary>
        /// Public, unlike the constructors of ProgramaAcademicoCriteria and
        /// ProgramaAcademicoTodosCriteria, so this criteria can be created with new as well as
        /// through New().
        /// </summary>
        public ProgramaAcademicoListCriteria()
        { }

        #endregion
    }
}
