/*
 * Checks that a value lies between Minimum and Maximun for Int32, decimal or DateTime, the type
 * being chosen by the private Type property. Either bound may be null to leave that side open, but
 * not both, and values that fail to convert are invalid. ToCustomRule turns the same bounds into
 * an xVal "Range" rule, splitting DateTime bounds into component strings and sending other types
 * as strings with a type description.
 */
using System;
using System.Collections.Generic;
using xVal.Rules;
using xVal.RuleProviders;

namespace Nortebex.Syllabus.Framework.Validations
{
	[Serializable]
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple=false)]
	public sealed class RangoAttribute : AbstractValidacionNombreAmigable, ICustomRule
	{
		public object Maximun { get; set; }
		public object Minimum { get; set; }
		
		/// <summary>
		/// Set only by the constructor; selects the branch in IsValid and the description in
		/// ToCustomRule.
		/// </summary>
		Type Type { get; set; }

		public RangoAttribute( int minimum, int maximun ) : this( typeof( Int32 ), minimum as Object, maximun as Object ) { }
		public RangoAttribute( decimal minimum, decimal maximun ) : this( typeof( Decimal ), minimum as Object, maximun as Object ) { }
		public RangoAttribute( DateTime minimum, DateTime maximun ) : this( typeof( DateTime ), minimum as Object, maximun as Object ) { }
		/// <summary>
		/// String bounds stay as text and are parsed later according to tipo, for example
		/// typeof(int) with "1" and "10".
		/// </summary>
		public RangoAttribute( Type tipo, string minimum, string maximun ) : this( tipo, minimum as Object, maximun as Object ) { }
		
		public RangoAttribute( Type tipoDatos, Object minimum, Object maximun)
		{			
			// Throws only when both bounds are null.
			if ( minimum == null && maximun == null )
				throw new ArgumentNullException(Recursos.RangoParametrosIncompletos);
			Minimum = minimum;
			Maximun = maximun;
			Type = tipoDatos;
			if (ErrorMessage == null && ErrorMessageResourceType == null && ErrorMessageResourceName == null)
				MensajeErrorDefecto = Recursos.RangoMensajeGenerio;
		}

		#region Validatable Members

		public override bool IsValid( object value )
		{
			if ( value == null )
				return true;
			
			try
			{
				//Comparaciones para fechas
				if (Type == typeof (DateTime))
				{
					// Bounds are converted on every call; a bound that cannot be converted throws
					// inside the try, so every value is then reported invalid.
					var maximo = Maximun == null ? (DateTime?)null : Convert.ToDateTime(Maximun);
					var minimo = Minimum == null ? (DateTime?)null : Convert.ToDateTime(Minimum);
					var valorFecha = Convert.ToDateTime(value);
					// A missing DateTime bound leaves that side of the range open.
					return ((minimo == null || valorFecha >= minimo) && (maximo == null || valorFecha <= maximo));
				}

				//Comparaciones para enteros
				if (Type == typeof (int))
				{
					var max = 0;
					var min = 0;
					// A bound that fails to parse becomes 0, and a null bound is not checked.
					if (Maximun != null) Int32.TryParse(Maximun.ToString(), out max);
					if (Minimum != null) Int32.TryParse(Minimum.ToString(), out min);
					// With Minimum 1 and Maximun 10, "5" converts to 5 and passes, 11 fails, and
					// "abc" throws FormatException and returns false.
					var valor = Convert.ToInt32(value);
					return ((Minimum == null || valor >= min) && (Maximun == null || valor <= max));
				}

                //Comparaciones para decimal
                if (Type == typeof(decimal))
                {
                    decimal max = 0, min = 0;
                    // Bounds round-trip through ToString and TryParse, both under the current
                    // culture.
                    if (Maximun != null) decimal.TryParse(Maximun.ToString(), out max);
                    if (Minimum != null) decimal.TryParse(Minimum.ToString(), out min);
                    var valor = Convert.ToDecimal(value);
                    return ((Minimum == null || valor >= min) && (Maximun == null || valor <= max));
                }
				// Any other Type, such as string, throws NotSupportedException, which the handlers
				// below do not catch, so it reaches the caller.
				throw new NotSupportedException(Type.ToString());
			}
			catch (InvalidCastException)
			{
				return false;
			}
			catch (FormatException)
			{
				return false;
			}
			catch (OverflowException)
			{
				return false;
			}
		}

		public override string FormatErrorMessage(string name)
		{
			string nombreAmigable = (String.IsNullOrEmpty(ObtenerNombreAmigable())) ? name : ObtenerNombreAmigable();
			return String.Format(ObtenerMensajeError(), nombreAmigable, Minimum, Maximun);
		}

		#endregion //Validatable Members

		#region ICustomRule Members

		public CustomRule ToCustomRule()
		{
			// ReglasInternas starts as an empty list here, where the other attributes leave it
			// null.
			var parametrosConfiguracion = new ParametrosConfiguracionReglasValidacion { NombreAmigable = ObtenerNombreAmigable(), AplicarValidacionesInternas = false, ReglasInternas = new List<ReglaInterna>() };
			CustomRule customRule = null;
			//Para el rango de fechas se debe presentar una regla diferente
			if (Type == typeof(DateTime))
			{
				var parametrosFecha = GenerarParametrosRangoFechas(parametrosConfiguracion);
				customRule = new CustomRule("Range", parametrosFecha, ObtenerMensajeError());
			}
			else
			{
                // Bounds are sent as ToString text, with null for an open side;
                // MakeTypeDescription throws ArgumentException for a type it does not map.
                var parametrosXVal = new { type = MakeTypeDescription(Type), max = Maximun == null ? null : Maximun.ToString(), min = Minimum == null ? null : Minimum.ToString(), parametrosConfiguracion };
				customRule = new CustomRule("Range", parametrosXVal, ObtenerMensajeError());
			}
			return customRule;
		}

		/// <summary>
		/// Returns one of three anonymous shapes depending on which bounds are present, each
		/// carrying the type description and the shared configuration.
		/// </summary>
		private Object GenerarParametrosRangoFechas(ParametrosConfiguracionReglasValidacion parametrosConfiguracion)
		{
			if (Maximun != null && Minimum != null)
			{
				// Components are unpadded integers, so the ninth month is "9", not "09"; the time
				// goes down to seconds and milliseconds are not sent.
				var max = Convert.ToDateTime(Maximun);
				var min = Convert.ToDateTime(Minimum);
					var parametrosXVal = new
					{
						type = MakeTypeDescription(Type),						
						minYear = min.Year.ToString(),
						minMonth = min.Month.ToString(),						
						minDay = min.Day.ToString(),	
						minHour = min.Hour.ToString(),	
						minMinute = min.Minute.ToString(),	
						minSecond = min.Second.ToString(),
						maxYear = max.Year.ToString(),
						maxMonth = max.Month.ToString(),
						maxDay = max.Day.ToString(),
						maxHour = max.Hour.ToString(),
						maxMinute = max.Minute.ToString(),
						maxSecond = max.Second.ToString(),
						parametrosConfiguracion
					};
				return parametrosXVal;
			}
			
			if ( Minimum != null )
			{
				var min = Convert.ToDateTime( Minimum );
				var parametrosXVal = new
				{
					type = MakeTypeDescription( Type ),					
					minYear = min.Year.ToString(),
					minMonth = min.Month.ToString(),					
					minDay = min.Day.ToString(),
					minHour = min.Hour.ToString(),
					minMinute = min.Minute.ToString(),
					minSecond = min.Second.ToString(),					
					parametrosConfiguracion
				};
				return parametrosXVal;
			}
			
			if ( Maximun != null )
			{
				var max = Convert.ToDateTime( Maximun );
				var parametrosXVal = new
				{
					type = MakeTypeDescription( Type ),
					maxYear = max.Year.ToString(),
					maxMonth = max.Month.ToString(),
					maxDay = max.Day.ToString(),
					maxHour = max.Hour.ToString(),
					maxMinute = max.Minute.ToString(),
					maxSecond = max.Second.ToString(),
					parametrosConfiguracion
				};
				return parametrosXVal;
			}
			// Reached only if both bounds were set to null after construction through the public
			// setters; the rule then carries null parameters.
			return null;
		}

		/// <summary>
		/// Maps Int32, decimal, String and DateTime to the lowercase names sent as the rule's type;
		/// any other type throws ArgumentException.
		/// </summary>
		static string MakeTypeDescription(Type type)
		{
			if (type == typeof (Int32))
				return "integer";
			if (type == typeof (decimal))
				return "decimal";
			if (type == typeof (String))
				return "string";
			if (type == typeof (DateTime))
				return "datetime";
			throw new ArgumentException("Unexpected type");
		}

		#endregion
	}
}
