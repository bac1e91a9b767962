/*
 * Configuration objects the validation attributes embed in their xVal rule parameters: a friendly
 * name, an inner-validation flag and an optional list of inner rules, each with a name, message
 * and parameters.
 */
using System;
using System.Collections.Generic;

namespace Nortebex.Syllabus.Framework.Validations
{
	internal class ParametrosConfiguracionReglasValidacion
	{
		public String NombreAmigable { get; set; }
		public bool AplicarValidacionesInternas { get; set; }
		public List<ReglaInterna> ReglasInternas { get; set; }
	}

	internal class ReglaInterna
	{
		public String Nombre { get; set; }
		public String Mensaje { get; set; }
		public object Parametros { get; set; }
	}
}
