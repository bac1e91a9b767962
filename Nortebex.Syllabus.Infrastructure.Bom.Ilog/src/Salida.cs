/*
 * Holds serializable start and end dates, with no behaviour of its own.
 */
using System;
using ILOG.Rules.BusinessObjectModel;

namespace Nortebex.Syllabus.Infrastructure.Bom.Ilog
{
	#region Salida

	[Serializable]
	public class Salida : ISalida
	{
	   public DateTime FechaInicio { get; set; }

	    public DateTime FechaFin { get; set; }
	}
	#endregion
}
