/*
 * Search criteria with a program id and a code, valid only when at least one of them is filled.
 * Both properties share one cross-field rule, and a PropertyChanged handler rechecks both whenever
 * either changes, so filling one clears the broken rule on the other. Instances come from the
 * Create factory through the data portal.
 */
using System;

using Csla;
using Csla.Validation;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
	[Serializable()]
	public class ProgramaAcademicoReconocimientoIdCodCriteria : SyCriteriaBase<ProgramaAcademicoReconocimientoIdCodCriteria>
	{
		#region Business Methods
		private static PropertyInfo<Int32> ProgramaAcademicoIdProperty = RegisterProperty<Int32>(p => p.ProgramaAcademicoId);
		public Int32 ProgramaAcademicoId
		{
			get
			{
				return GetProperty( ProgramaAcademicoIdProperty );
			}
			set
			{
				 SetProperty(ProgramaAcademicoIdProperty, value);
			}
		}
		
		private static PropertyInfo<String> CodigoProperty = RegisterProperty<String>(p => p.Codigo);
		[CodigoEntidad]
		public String Codigo
		{
			get
			{
				return GetProperty( CodigoProperty );
			}
			set
			{
				 SetProperty(CodigoProperty, value);
			}
		}
		#endregion
		#region Cosas adicionales en la clase por defecto
		
		protected override void Initialize()
		{
			base.Initialize();
			// Without this handler, changing the id would leave a stale error on Codigo, because
			// setting a property rechecks only that property's rules.
			PropertyChanged +=new System.ComponentModel.PropertyChangedEventHandler(ProgramaAcademicoReconocimientoIdCodCriteria_PropertyChanged);
		}
		
		protected void ProgramaAcademicoReconocimientoIdCodCriteria_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			ValidationRules.CheckRules(ProgramaAcademicoIdProperty);
			ValidationRules.CheckRules(CodigoProperty);
		}
		
		 protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
			// Attaching the same rule to both properties shows the message on each field.
			ValidationRules.AddRule<ProgramaAcademicoReconocimientoIdCodCriteria>( ValidaObligaSeleccionarUnCriterio, ProgramaAcademicoIdProperty);
			ValidationRules.AddRule<ProgramaAcademicoReconocimientoIdCodCriteria>( ValidaObligaSeleccionarUnCriterio, CodigoProperty);
		}

		private static bool ValidaObligaSeleccionarUnCriterio<T>( T target, RuleArgs e ) where T : ProgramaAcademicoReconocimientoIdCodCriteria
		{
			// Id 0 with Codigo "  " fails with Mensajes.CriteriaInvalida, while Id 5 or Codigo
			// "A1" passes. Codigo must not be null here, since Trim is called on it.
			if ( target.ReadProperty( ProgramaAcademicoIdProperty ) > 0 || ( target.ReadProperty ( CodigoProperty ).Trim().Length > 0 ) )
			{
				return true;				
			}
			else
			{
				e.Description = Mensajes.CriteriaInvalida;
				return false;
			}
		}
		
		#endregion
		#region Factory Methods
		
		public static ProgramaAcademicoReconocimientoIdCodCriteria NewProgramaAcademicoReconocimientoIdCodCriteriaPag()
		{
			return DataPortal.Create<ProgramaAcademicoReconocimientoIdCodCriteria>();
		}
		
		private ProgramaAcademicoReconocimientoIdCodCriteria() { /* require use of factory method */ }
		#endregion
	}
}
