using System;
using Csla;
using Csla.Data;
using Csla.Rules;
using Nortebex.Syllabus.Framework.Csla.Base;
using System.Data.SqlClient;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase que implementa la configuracion el CatalogoItem
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=CatalogoItem;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class CatalogoItem : SyEditableChildBase<CatalogoItem>
    {
        #region Atributos

        /// <summary>
        /// CatId is the identifier exposed for the item; equality and hash code read IdProperty
        /// from the base class, not CatId.
        /// </summary>
        private static PropertyInfo<int> CatIdProperty = RegisterProperty<int>(_ => _.CatId);
        /// <summary>
        /// IdPadre is null for an item with no parent; the overloads taking idPadre pass a plain
        /// int.
        /// </summary>
        private static PropertyInfo<int?> IdPadreProperty = RegisterProperty<int?>(_ => _.IdPadre);
        private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(_ => _.Nombre);
        private static PropertyInfo<string> DescripcionProperty = RegisterProperty<string>(_ => _.Descripcion);
        private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(_ => _.Codigo);
        private static PropertyInfo<string> EstadoProperty = RegisterProperty<string>(_ => _.Estado);
        private static PropertyInfo<string> LocalidadProperty = RegisterProperty<string>(_ => _.Localidad);
        private static PropertyInfo<string> CatCodigoProperty = RegisterProperty<string>(_ => _.CatCodigo);
        #endregion Atributos

        #region Propiedades

        /// <summary>
        /// Obtiene o establece el identificador del CatalogoItem
        /// </summary>
        public int CatId
        {
            get { return GetProperty(CatIdProperty); }
            set { SetProperty(CatIdProperty, value); }
        }

        /// <summary>
        /// Obtiene o establece el identificador del padre del CatalogoItem
        /// </summary>
        public int? IdPadre
        {
            get { return GetProperty(IdPadreProperty); }
            set { SetProperty(IdPadreProperty, value); }
        }

        /// <summary>
        /// Obtiene o establece el nombre del CatalogoItem
        /// </summary>
        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }

        /// <summary>
        /// Obtiene o establece la descripcion del CatalogoItem
        /// </summary>
        public string Descripcion
        {
            get { return GetProperty(DescripcionProperty); }
            set { SetProperty(DescripcionProperty, value); }
        }

        /// <summary>
        /// Obtiene o establece el codigo del CatalogoItem
        /// </summary>
        public string Codigo
        {
            get { return GetProperty(CodigoProperty); }
            set { SetProperty(CodigoProperty, value); }
        }

        /// <summary>
        /// Obtiene o establece el estado del CatalogoItem (al momento no se usa)
        /// </summary>
        public string Estado
        {
            get { return GetProperty(EstadoProperty); }
            set { SetProperty(EstadoProperty, value); }
        }

        /// <summary>
        /// Obtiene o establece la localidad del CatalogoItem (al momento no se usa)
        /// </summary>
        public string Localidad
        {
            get { return GetProperty(LocalidadProperty); }
            set { SetProperty(LocalidadProperty, value); }
        }

        /// <summary>
        /// Obtiene o establece el código del catálogo al que pertenece la entidad
        /// </summary>
        public string CatCodigo
        {
            get { return GetProperty(CatCodigoProperty); }
            set { SetProperty(CatCodigoProperty, value); }
        }
        #endregion Propiedades

        #region Reglas Comunes
        /// <summary>
        /// Método que compara dos instancias de la entidad CatalogoItem por el identificador único.
        /// </summary>
        /// <param name="other">Instancia de tipo CatalogoItem</param>
        /// <returns>Valor de tipo booleano con el resultado de la comparación.</returns>
        public override bool Equals(CatalogoItem other)
        {
            // A null argument is never equal, so comparing with null does not throw.
            if (other == null) return false;
            // Two items are equal when their base Id values match, even if names, codes or the
            // catalog differ; two new items with the same default Id therefore compare equal.
            return ReadProperty(IdProperty).Equals(other.ReadProperty(IdProperty));
        }

        /// <summary>
        /// Método que obtiene código hash de la entidad
        /// </summary>
        /// <returns>Entero con el código hash</returns>
        public override int GetHashCode()
        {
            // Hash code uses the same base Id as Equals, keeping the two consistent for
            // dictionaries and sets; changing Id while the item is stored in a hashed collection
            // loses it.
            return (ReadProperty(IdProperty)).GetHashCode();
        }

        /// <summary>
        /// Método que añade las reglas de negocio necesarias para el objeto CatalogoItem.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }
        #endregion



        #region Constructores
        /// <summary>
        /// Crea una nueva instancia de la clase CatalogoItem
        /// </summary>
        internal static CatalogoItem NewCatalogoItem()
        {
            return DataPortal.CreateChild<CatalogoItem>();
        }

        /// <summary>
        /// Builds the item from the current row of the reader; the caller positions the reader and
        /// keeps ownership of it.
        /// </summary>
        internal static CatalogoItem GetCatalogoItem(SafeDataReader sdr)
        {
            return DataPortal.FetchChild<CatalogoItem>(sdr);
        }

        /// <summary>
        /// Same as the reader overload but for any child data object; which overload of the child
        /// fetch handles it depends on the runtime type passed.
        /// </summary>
        internal static CatalogoItem GetCatalogoItem(Object childData)
        {
            return DataPortal.FetchChild<CatalogoItem>(childData);
        }

        /// <summary>
        /// The arguments are forwarded in this order to the child create; reordering them changes
        /// which create overload is matched.
        /// </summary>
        internal static CatalogoItem NewCatalogoItem(string nombre, string codigo, string descripcion)
        {
            return DataPortal.CreateChild<CatalogoItem>(nombre, codigo, descripcion);
        }

        internal static CatalogoItem NewCatalogoItem(string nombre, string codigo, string descripcion, int idPadre)
        {
            return DataPortal.CreateChild<CatalogoItem>(nombre, codigo, descripcion, idPadre);
        }

        /// <summary>
        /// esActivo is passed through to creation; Estado is not set here.
        /// </summary>
        internal static CatalogoItem NewCatalogoItem(string nombre, string codigo, string descripcion, int idPadre, bool esActivo)
        {
            return DataPortal.CreateChild<CatalogoItem>(nombre, codigo, descripcion, idPadre, esActivo);
        }

        internal static CatalogoItem NewCatalogoItem(string nombre, string codigo, string descripcion, int idPadre, bool esActivo, string localidad)
        {
            return DataPortal.CreateChild<CatalogoItem>(nombre, codigo, descripcion, idPadre, esActivo, localidad);
        }

        /// <summary>
        /// Constructor de la clase CatalogoItem
        /// </summary>
        public CatalogoItem()
        {
        }
        #endregion

        #region Data Access

        private void Child_Create(string nombre, string codigo, string descripcion)
        {
            LoadProperty(NombreProperty, nombre);
            LoadProperty(CodigoProperty, codigo);
            LoadProperty(DescripcionProperty, descripcion);
            LoadProperty(EstadoProperty, "ACTIVO");
        }

        private void Child_Create(string nombre, string codigo, string descripcion, int idPadre)
        {
            Child_Create(nombre, codigo, descripcion);
            LoadProperty(IdPadreProperty, idPadre);
        }

        private void Child_Create(string nombre, string codigo, string descripcion, int idPadre, bool esActivo)
        {
            Child_Create(nombre, codigo, descripcion, idPadre);
            LoadProperty(EstadoProperty, esActivo ? "ACTIVO" : "INACTIVO");
        }

        private void Child_Create(string nombre, string codigo, string descripcion, int idPadre, bool esActivo, string localidad)
        {
            Child_Create(nombre, codigo, descripcion, idPadre, esActivo);
            LoadProperty(LocalidadProperty, localidad);
        }

        #endregion
    }
}
