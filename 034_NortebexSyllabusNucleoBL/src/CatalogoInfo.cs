#pragma warning disable 1591
namespace Nortebex.Syllabus.Nucleo.BL
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using Nortebex.Syllabus.Framework;
	using Nortebex.Syllabus.Recursos.BL;
	
#if !SILVERLIGHT
	using System.Data.SqlClient;
#endif
	using Nortebex.Syllabus.Framework.Csla.Base;
	using Nortebex.Syllabus.Framework.Validations;
	using Csla;
	using Csla.Data;
	using Csla.Validation;
	
	[Serializable()]
	[System.Obsolete("Se la utilizará más adelante")]
	public class CatalogoInfo : SyReadOnlyChildBase<CatalogoInfo>
	{

		public int IdPadre { get;internal set; }
		public string Codigo {get;internal set;}
		public string Nombre {get;internal set;}
		public string Descripcion {get;internal set;}
		public bool EsEditable {get;internal set;}
		public bool Activo {get;internal set;}

		internal static CatalogoInfo GetCatalogoInfo(SafeDataReader sfd)
		{
			return DataPortal.FetchChild<CatalogoInfo>(sfd);
		}
		#region Constructor
		private CatalogoInfo()
        { /* Require use of factory methods */ }
		#endregion
	}
}

#pragma warning restore 1591
