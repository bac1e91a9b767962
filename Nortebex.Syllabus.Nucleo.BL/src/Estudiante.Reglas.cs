using Csla.Validation;

namespace Nortebex.Syllabus.Nucleo.BL
{
	/// <summary>
	/// Estudiante: reglas escritas a mano que completan la clase generada.
	/// </summary>
	public partial class Estudiante
	{
		/// <summary>
		/// Nunca rompe: deja en TipoIdentificacionCodigo el código del item del tipo de
		/// identificación, que usan las validaciones del número.
		/// </summary>
		private static bool GetTipoIdentificacion<T>(T target, RuleArgs e) where T : Estudiante
		{
			if (target.TipoIdentificacion > 0)
			{
				target.TipoIdentificacionCodigo = GetItemCodigoCmd.Execute(target.TipoIdentificacion).Codigo;
			}
			return true;
		}
	}
}
