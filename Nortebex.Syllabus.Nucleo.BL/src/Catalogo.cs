using System;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Recursos.BL;
using Csla;
using Csla.Data;
using Csla.Serialization;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    ///  Representa un Catalógo.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=Catalogo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class Catalogo : SyEditableRootBase<Catalogo>
    {
        #region PropertyInfo's

        /// <summary>
        /// Identificador del catalógo padre del Catálogo.
        /// </summary>
        private static PropertyInfo<int?> IdPadreProperty = RegisterProperty<int?>(c => c.IdPadre);

        /// <summary>
        /// Código del Catalógo.
        /// </summary>
        private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(c => c.Codigo);

        /// <summary>
        /// Nombre del Catalógo.
        /// </summary>
        private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(c => c.Nombre);

        /// <summary>
        /// Descripción del Catalógo.
        /// </summary>
        private static PropertyInfo<string> DescripcionProperty = RegisterProperty<string>(c => c.Descripcion);

        /// <summary>
        /// El Catalógo admite items adicionales al crear un nuevo item.
        /// </summary>
        private static PropertyInfo<bool> EsEditableProperty = RegisterProperty<bool>(c => c.EsEditable);

        /// <summary>
        /// Estado actual del Catalógo.
        /// </summary>
        private static PropertyInfo<string> EstadoProperty = RegisterProperty<string>(c => c.Estado);

        /// <summary>
        /// Código de la Empresa a la que pertenece el Catalógo
        /// </summary>
        private static PropertyInfo<int> EmpresaProperty = RegisterProperty<int>(c => c.Empresa);

        /// <summary>
        /// Tiempo en minutos para refrescar los datos del Catalógo
        /// </summary>
        private static PropertyInfo<int> CacheTimeOutProperty = RegisterProperty<int>(c => c.CacheTimeOut);

        /// <summary>
        /// Items del Catalógo.
        /// </summary>
        private static PropertyInfo<CatalogoItems> ItemsProperty = RegisterProperty<CatalogoItems>(c => c.Items);

        /// <summary>
        /// Fecha de modificación del Catalógo.
        /// </summary>
        private static PropertyInfo<SmartDate> FechaProperty = RegisterProperty<SmartDate>(c => c.Fecha);

        /// <summary>
        /// Código del Catalógo padre del Catálogo.
        /// </summary>
        private static PropertyInfo<string> CodigoPadreProperty = RegisterProperty<string>(c => c.CodigoPadre);

        /// <summary>
        /// Nombre del Catalógo padre del Catálogo.
        /// </summary>
        private static PropertyInfo<string> NombrePadreProperty = RegisterProperty<string>(c => c.NombrePadre);

        #endregion
        #region Propiedades de negocio
        /// <summary>
        /// Identificador del catalógo padre del Catálogo.
        /// </summary>
        public int? IdPadre
        {
            get { return GetProperty(IdPadreProperty); }
            set { SetProperty(IdPadreProperty, value); }
        }

        /// <summary>
        /// Código del Catalógo.
        /// </summary>
        public string Codigo
        {
            get { return GetProperty(CodigoProperty); }
            set { SetProperty(CodigoProperty, value); }
        }

        /// <summary>
        /// Nombre del Catalógo.
        /// </summary>
        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }

        /// <summary>
        /// Descripción del Catalógo.
        /// </summary>
        public string Descripcion
        {
            get { return GetProperty(DescripcionProperty); }
            set { SetProperty(DescripcionProperty, value); }
        }

        /// <summary>
        /// El Catalógo admite items adicionales al crear un nuevo item.
        /// </summary>
        public bool EsEditable
        {
            get { return GetProperty(EsEditableProperty); }
            set { SetProperty(EsEditableProperty, value); }
        }

        /// <summary>
        /// Estado actual del Catalógo.
        /// </summary>
        public string Estado
        {
            get { return GetProperty(EstadoProperty); }
            set { SetProperty(EstadoProperty, value); }
        }

        /// <summary>
        /// Código de la Empresa a la que pertenece el Catalógo
        /// </summary>
        public int Empresa
        {
            get { return GetProperty(EmpresaProperty); }
            set { SetProperty(EmpresaProperty, value); }
        }

        /// <summary>
        /// Tiempo en minutos para refrescar los datos del Catalógo
        /// </summary>
        public int CacheTimeOut
        {
            get { return GetProperty(CacheTimeOutProperty); }
            set { SetProperty(CacheTimeOutProperty, value); }
        }

        /// <summary>
        /// Items del Catalógo.
        /// </summary>
        public CatalogoItems Items
        {
            get
            {
                // Items load lazily on first access. A new catalog gets an empty collection, and
                // an existing one fetches its items through this catalog. Once the field exists,
                // no further fetch happens.
                if (!FieldManager.FieldExists(ItemsProperty))
                {
                    if (IsNew)
                    {
                        LoadProperty(ItemsProperty, CatalogoItems.NewCatalogoItems());
                    }
                    else
                    {
                        LoadProperty(ItemsProperty, CatalogoItems.GetCatalogoItems(this));
                    }
                }

                // After the lazy load, every read returns the same collection instance.
                return GetProperty(ItemsProperty);
            }
            set { SetProperty(ItemsProperty, value); }
        }

        /// <summary>
        /// Fecha de modificación del Catalógo.
        /// </summary>
        public string Fecha
        {
            // The value is stored as a SmartDate and exposed as a string. Reads and writes go
            // through SmartDate's string conversion.
            get { return GetPropertyConvert<SmartDate, string>(FechaProperty); }
            set { SetPropertyConvert<SmartDate, string>(FechaProperty, value); }
        }

        /// <summary>
        /// Código del Catalógo padre del Catálogo.
        /// </summary>
        public string CodigoPadre
        {
            get { return GetProperty(CodigoPadreProperty); }
            set { SetProperty(CodigoPadreProperty, value); }
        }

        /// <summary>
        /// Nombre del Catalógo padre del Catálogo.
        /// </summary>
        public string NombrePadre
        {
            get { return GetProperty(NombrePadreProperty); }
            set { SetProperty(NombrePadreProperty, value); }
        }

        #endregion

        #region Reglas y Validaciones de Negocio

        /// <summary>
        /// Agrega las reglas de negocio y validaciones.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Only the base rules apply, since no catalog-specific rules are added here.
            base.AddBusinessRules();
        }

        #endregion
        #region Factory Methods

        /// <summary>
        /// Factory method. Crea un nuevo objeto, lo inicializa con los
        /// valores por defecto, y lo marca como nuevo.
        /// </summary>
        public static Catalogo NewCatalogo()
        {
            // Because of the ObjectFactory attribute, CSLA routes create, fetch and delete calls
            // to the named factory object instead of DataPortal_XYZ methods on this class.
            return DataPortal.Create<Catalogo>();
        }

        /// <summary>
        /// Factory method. Carga un objeto existente.
        /// </summary>
        /// <param name="id">Identificador del objeto a cargar.</param>
        public static Catalogo GetCatalogo(int id)
        {
            // The integer criteria selects by identifier. The string overload below selects by
            // code, and the factory tells the two apart by criteria type.
            return DataPortal.Fetch<Catalogo>(new SingleCriteria<Catalogo, int>(id));
        }

        /// <summary>
        /// Factory method. Carga un objeto existente.
        /// </summary>
        /// <param name="codigo">Código del objeto a cargar.</param>
        public static Catalogo GetCatalogo(string codigo)
        {
            return DataPortal.Fetch<Catalogo>(new SingleCriteria<Catalogo, string>(codigo));
        }

        /// <summary>
        /// Factory method. Elimina un catálogo.
        /// </summary>
        /// <param name="id">Identificador del catálogo a eliminar.</param>
        public static void DeleteCatalogo(int id)
        {
            // Deletion goes straight through the data portal by id, without loading the catalog
            // first.
            DataPortal.Delete(new SingleCriteria<Catalogo, int>(id));
        }

        /// <summary>
        /// Constructor. Se añaden propiedades de la clase BusinessBase para mejorar velocidad
        /// </summary>
        private Catalogo()
        {
        }
        #endregion
    }
}
