/*
 * Plain mutable pair of a string Id and its Valor.
 */
using System.Xml.Serialization;


namespace Nortebex.Syllabus.Nucleo.BL
{
	public class ValoresPropiedad
	{
		public string Id { get; set; }
		public string Valor { get; set; }
	}
}
