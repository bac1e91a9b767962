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

		#region Data Access
		private void Child_Fetch(SafeDataReader sdr)
		{
			Id = Convert.ToInt32(sdr.GetValue("cat_id"));
			IdPadre = sdr.GetValue("cat_padre") == DBNull.Value ? 0 : Convert.ToInt32(sdr.GetValue("cat_padre"));
			Codigo = sdr.GetString("cat_codigo");
			Nombre = sdr.GetString("cat_nombre");
			Descripcion = sdr.GetString("cat_descripcion");
			EsEditable = Nortebex.Syllabus.Framework.Common.Util.UtilConvert.ToBool(sdr.GetString("cat_editable"));
			Activo = Nortebex.Syllabus.Framework.Common.Util.UtilConvert.ToBoolFromStateActivoInactive(sdr.GetString("cat_estado"));
		}
		#endregion
	}
}

#pragma warning restore 1591
