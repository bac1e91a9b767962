using System;
using System.IO;
using System.Xml.Serialization;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Exceptions;

namespace Nortebex.Syllabus.Nucleo.BL
{
	/// <summary>
	/// ProgramaAcademicoOfertadoMatOnlineCriteria (criteria object).
	/// </summary>
	[Serializable]
	public class ProgramaAcademicoOfertadoMatOnlineCriteria : SyCriteriaBase<ProgramaAcademicoOfertadoMatOnlineCriteria>
	  {
		#region Static Fields

		/// <summary>
		/// The ids are int, so an unset criterion reads as 0 rather than null; a search must treat
		/// 0 as "not chosen" if that is intended.
		/// </summary>
		private static PropertyInfo<int> UnidadAcademicaIdProperty = RegisterProperty<int>(p => p.UnidadAcademicaId);
		///<summary>
		/// Maintains metadata about <see cref="UnidadAcademicaId"/> property.
		///</summary>
		public int UnidadAcademicaId
		{
			get { return GetProperty(UnidadAcademicaIdProperty); }
			set { SetProperty(UnidadAcademicaIdProperty, value); }
		}

		private static PropertyInfo<int> NivelAcademicoIdProperty = RegisterProperty<int>(p => p.NivelAcademicoId);
		///<summary>
		/// Maintains metadata about <see cref="NivelAcademicoId"/> property.
		///</summary>
		public int NivelAcademicoId
		{
			get { return GetProperty(NivelAcademicoIdProperty); }
			set { SetProperty(NivelAcademicoIdProperty, value); }
		}

		private static PropertyInfo<int> ModalidadIdProperty = RegisterProperty<int>(p => p.ModalidadId);
		///<summary>
		/// Maintains metadata about <see cref="ModalidadId"/> property.
		///</summary>
		public int ModalidadId
		{
			get { return GetProperty(ModalidadIdProperty); }
			set { SetProperty(ModalidadIdProperty, value); }
		}

		private static PropertyInfo<string> ModalidadNombreProperty = RegisterProperty<string>(p => p.ModalidadNombre);
		///<summary>
		/// Maintains metadata about <see cref="ModalidadNombre"/> property.
		///</summary>
		public string ModalidadNombre
		{
			get { return GetProperty(ModalidadNombreProperty); }
			set { SetProperty(ModalidadNombreProperty, value); }
		}

		private static PropertyInfo<int> ProgramaAcademicoIdProperty = RegisterProperty<int>(p => p.ProgramaAcademicoId);
		///<summary>
		/// Maintains metadata about <see cref="ProgramaAcademicoId"/> property.
		///</summary>
		public int ProgramaAcademicoId
		{
			get { return GetProperty(ProgramaAcademicoIdProperty); }
			set { SetProperty(ProgramaAcademicoIdProperty, value); }
		}

		private static PropertyInfo<string> ProgramaAcademicoNombreProperty = RegisterProperty<string>(p => p.ProgramaAcademicoNombre);
		///<summary>
		/// Maintains metadata about <see cref="ProgramaAcademicoNombre"/> property.
		///</summary>
		[NombreEntidadAttribute]
		public string ProgramaAcademicoNombre
		{
			get { return GetProperty(ProgramaAcademicoNombreProperty); }
			set { SetProperty(ProgramaAcademicoNombreProperty, value); }
		}

		private static PropertyInfo<string> ProgramaAcademicoCodigoProperty = RegisterProperty<string>(p => p.ProgramaAcademicoCodigo);
		///<summary>
		/// Maintains metadata about <see cref="ProgramaAcademicoCodigo"/> property.
		///</summary>
		[CodigoEntidadAttribute]
		public string ProgramaAcademicoCodigo
		{
			get { return GetProperty(ProgramaAcademicoCodigoProperty); }
			set { SetProperty(ProgramaAcademicoCodigoProperty, value); }
		}

		private static PropertyInfo<int> PeriodoAcademicoIdProperty = RegisterProperty<int>(p => p.PeriodoAcademicoId);
		///<summary>
		/// Maintains metadata about <see cref="PeriodoAcademicoId"/> property.
		///</summary>
		public int PeriodoAcademicoId
		{
			get { return GetProperty(PeriodoAcademicoIdProperty); }
			set { SetProperty(PeriodoAcademicoIdProperty, value); }
		}

		private static PropertyInfo<string> PeriodoAcademicoNombreProperty = RegisterProperty<string>(p => p.PeriodoAcademicoNombre);
		///<summary>
		/// Maintains metadata about <see cref="PeriodoAcademicoNombre"/> property.
		///</summary>
		public string PeriodoAcademicoNombre
		{
			get { return GetProperty(PeriodoAcademicoNombreProperty); }
			set { SetProperty(PeriodoAcademicoNombreProperty, value); }
		}

		private static PropertyInfo<int> EnteIdProperty = RegisterProperty<int>(p => p.EnteId);
		///<summary>
		/// Maintains metadata about <see cref="EnteId"/> property.
		///</summary>
		public int EnteId
		{
			get { return GetProperty(EnteIdProperty); }
			set { SetProperty(EnteIdProperty, value); }
		}

		private static PropertyInfo<int> CentroIdProperty = RegisterProperty<int>(p => p.CentroId);
		///<summary>
		/// Maintains metadata about <see cref="CentroId"/> property.
		///</summary>
		public int CentroId
		{
			get { return GetProperty(CentroIdProperty); }
			set { SetProperty(CentroIdProperty, value); }
		}

		private static PropertyInfo<int> VariacionIdProperty = RegisterProperty<int>(p => p.VariacionId);
		///<summary>
		/// Maintains metadata about <see cref="VariacionId"/> property.
		///</summary>
		public int VariacionId
		{
			get { return GetProperty(VariacionIdProperty); }
			set { SetProperty(VariacionIdProperty, value); }
		}

		private static PropertyInfo<string> VariacionNombreProperty = RegisterProperty<string>(p => p.VariacionNombre);
		///<summary>
		/// Maintains metadata about <see cref="VariacionNombre"/> property.
		///</summary>
		[NombreEntidadAttribute]
		public string VariacionNombre
		{
			get { return GetProperty(VariacionNombreProperty); }
			set { SetProperty(VariacionNombreProperty, value); }
		}


		#endregion

		#region Life cycle

		#region Initialize

		/// <summary>
		/// Runs when the object is created, so the handler is attached before any caller can set a
		/// property.
		/// </summary>
		protected override void Initialize()
		{
			//Indica que se crea el objeto e hidrata sus valores por default
			base.Initialize();
			// Subscribing here means any property change, including name or period fields with no
			// rule, rechecks the six properties below, so their rule results are refreshed
			// whenever another criterion changes.
			PropertyChanged += ProgramaAcademicoOfertadoMatOnlineCriteria_PropertyChanged;
		}
        protected void ProgramaAcademicoOfertadoMatOnlineCriteria_PropertyChanged (object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
		{
			// Keep this list identical to the properties given rules in AddBusinessRules; a
			// property left out here is rechecked only when that property itself changes.
			ValidationRules.CheckRules(ProgramaAcademicoNombreProperty);
			ValidationRules.CheckRules(ProgramaAcademicoCodigoProperty);
			ValidationRules.CheckRules(UnidadAcademicaIdProperty);
			ValidationRules.CheckRules(VariacionNombreProperty);
			ValidationRules.CheckRules(ModalidadIdProperty);
			ValidationRules.CheckRules(EnteIdProperty);
		}
		#endregion

		
		/// <summary>
		/// Creates a new <see cref="ProgramaAcademicoOfertadoMatOnlineCriteria"/> object.
		/// </summary>
		/// <returns>A reference to the created criteria.</returns>
		public new static ProgramaAcademicoOfertadoMatOnlineCriteria New()
  		{
		// Goes through the data portal because the constructor is private; this is the only public
		// way to get an instance.
		return DataPortal.Create<ProgramaAcademicoOfertadoMatOnlineCriteria>();
  		}

		
		/// <summary>
		/// Initializes a new instance of the <see cref="ProgramaAcademicoOfertadoMatOnlineCriteria"/> class.
		/// </summary>
		/// <remarks> Do not use to create a Schema. Use Factory method instead.</remarks>
		private ProgramaAcademicoOfertadoMatOnlineCriteria()
		  {}
		#endregion

	  #region Reglas de Validación

	  protected override void AddBusinessRules()
		{
		  // Base rules are registered first, and the six bindings below are added after them.
		  base.AddBusinessRules();
		  // The same rule is attached separately to each of six properties, so each one can carry
		  // its own broken-rule entry.
		  ValidationRules.AddRule<ProgramaAcademicoOfertadoMatOnlineCriteria>(ValidaObligaSeleccionarUnCriterio, ProgramaAcademicoNombreProperty);
		  ValidationRules.AddRule<ProgramaAcademicoOfertadoMatOnlineCriteria>(ValidaObligaSeleccionarUnCriterio, ProgramaAcademicoCodigoProperty);
		  ValidationRules.AddRule<ProgramaAcademicoOfertadoMatOnlineCriteria>(ValidaObligaSeleccionarUnCriterio, UnidadAcademicaIdProperty);
		  ValidationRules.AddRule<ProgramaAcademicoOfertadoMatOnlineCriteria>(ValidaObligaSeleccionarUnCriterio, VariacionNombreProperty);
		  ValidationRules.AddRule<ProgramaAcademicoOfertadoMatOnlineCriteria>(ValidaObligaSeleccionarUnCriterio, ModalidadIdProperty);
		  ValidationRules.AddRule<ProgramaAcademicoOfertadoMatOnlineCriteria>(ValidaObligaSeleccionarUnCriterio, EnteIdProperty);
		}
		/// <summary>
		/// Regla de validación de los criterios de búsqueda
		/// </summary>
		private static bool ValidaObligaSeleccionarUnCriterio<T>(T target, Csla.Validation.RuleArgs e) where T : ProgramaAcademicoOfertadoMatOnlineCriteria
		{
		  // Returns true for every input, so none of the six properties is ever marked broken by
		  // this rule, whatever combination of values is set, including all empty.
		  return true;
		}
		#endregion
	}
}
