/*
 * Plain data holder with two settable integers, Height and Width.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
	using Framework.Csla.Base;

	public class MenuItemParametroDto
	{
		public int Height
		{
			get; set;
		}

		public int Width
		{
			get; set;
		}
	}
}
