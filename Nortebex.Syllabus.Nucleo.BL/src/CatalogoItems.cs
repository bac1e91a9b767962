#pragma warning disable 1591
namespace Nortebex.Syllabus.Nucleo.BL
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using Nortebex.Syllabus.Framework;
	using Nortebex.Syllabus.Recursos.BL;
	
#if !SILVERLIGHT
	using System.Data.SqlClient;
	using System.Linq;
#endif
	using Nortebex.Syllabus.Framework.Csla.Base;
	using Nortebex.Syllabus.Framework.Validations;
	using Csla;
	using Csla.Data;
	using Csla.Validation;
	
	[Serializable()]
	[System.Obsolete("Se la utilizará más adelante")]
	[Csla.Server.ObjectFactory("Object=CatalogoItems;Assembly=Nortebex.Syllabus.Nucleo.BL")]
	public class CatalogoItems : SyEditableChildListBase<CatalogoItems, CatalogoItem>
	{

		/// <summary>
		/// Agrega un items silo a la colección
		/// </summary>
		/// <param name="nombre">El nombre del itme</param>
		/// <param name="codigo">El codigo del item</param>
		/// <param name="descripcion">La descripcion del item</param>
		public void AgregarItem(string nombre, string codigo, string descripcion)
		{
			if (!Contiene(codigo))
			{
				var item = CatalogoItem.NewCatalogoItem(nombre, codigo, descripcion);
				Add(item);
			}
			else throw new InvalidOperationException(string.Format(Mensajes.MItemCatalogoDuplicado, codigo));
		}
		/// <summary>
		/// Agrega un item silo a la colección
		/// </summary>
		/// <param name="nombre">El nombre del itme</param>
		/// <param name="codigo">El codigo del item</param>
		/// <param name="descripcion">La descripcion del item</param>
		/// <param name="idPadre">El id del padre del item</param>
		public void AgregarItem(string nombre, string codigo, string descripcion, int idPadre)
		{
			if (!Contiene(codigo))
			{
				var item = CatalogoItem.NewCatalogoItem(nombre, codigo, descripcion, idPadre);
				Add(item);
			}
			else throw new InvalidOperationException(string.Format(Mensajes.MItemCatalogoDuplicado, codigo));
		}
		/// <summary>
		/// Agrega un item silo a la colección
		/// </summary>
		/// <param name="nombre">El nombre del itme</param>
		/// <param name="codigo">El codigo del item</param>
		/// <param name="descripcion">La descripcion del item</param>
		/// <param name="idPadre">El id del padre del item</param>
		/// <param name="esActivo">El estado del item</param>
		public void AgregarItem(string nombre, string codigo, string descripcion, int idPadre, bool esActivo)
		{
			if (!Contiene(codigo))
			{
				var item = CatalogoItem.NewCatalogoItem(nombre, codigo, descripcion, idPadre, esActivo);
				Add(item);
			}
			else throw new InvalidOperationException(string.Format(Mensajes.MItemCatalogoDuplicado, codigo));
		}

		/// <summary>
		/// Agrega un item silo a la colección
		/// </summary>
		/// <param name="nombre">El nombre del itme</param>
		/// <param name="codigo">El codigo del item</param>
		/// <param name="descripcion">La descripcion del item</param>
		/// <param name="idPadre">El id del padre del item</param>
		/// <param name="esActivo">El estado del item</param>
		/// <param name="localidad">La localidad del item para la unidad educativa</param>
		public void AgregarItem(string nombre, string codigo, string descripcion, int idPadre, bool esActivo, string localidad)
		{
			if (!Contiene(codigo))
			{
				var item = CatalogoItem.NewCatalogoItem(nombre, codigo, descripcion, idPadre, esActivo, localidad);
				Add(item);
			}
			else throw new InvalidOperationException(string.Format(Mensajes.MItemCatalogoDuplicado, codigo));
		}

		/// <summary>
		/// Incialiacion de la Factory
		/// </summary>
		/// <returns>Retorn la instancia de un conjunto de items</returns>
		internal static CatalogoItems NewCatalogoItems()
		{
			return DataPortal.CreateChild<CatalogoItems>();			
		}
		/// <summary>
		/// Incialiacion de la Factory
		/// </summary>
		/// <param name="catalogo">El catalogo el cual va a ser retornado con sus listas de items</param>
		/// <returns>Devuelve un conjunto de items para un catalogo determinado</returns>
		internal static CatalogoItems GetCatalogoItems(Catalogo catalogo)
		{
			return DataPortal.Fetch<CatalogoItems>(new SingleCriteria<CatalogoItems, int>(catalogo.Id));
		}
		internal static CatalogoItems GetCatalogoItems(object childData)
		{
			return DataPortal.FetchChild<CatalogoItems>(childData);
		}

		/// <summary>
		/// Verifica si un item silo esta en la colección
		/// </summary>
		public bool Contiene(string codigo)
		{
			var r = this.SingleOrDefault(x => x.Codigo ==  codigo);
			return (r != null);
		}
		#region Constructor
		private CatalogoItems()
        { /* Require use of factory methods */ }
		#endregion
	}
}

#pragma warning restore 1591
