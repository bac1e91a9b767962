/*
 * Services attached to a dwelling record. ViviendaServicios is an editable child list fetched by
 * the owning InfSEVivienda's EnteId. Each ViviendaServicio is identified by ServicioId and reads
 * TipoViviendaId from the InfSEVivienda above its list, so an item must sit in a list with that
 * parent before the property can be read. VersionRegistro satisfies IVersionable.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    using Framework;
    using Framework.Core;
    using Framework.Dal;
    using Framework.Csla.Base;
    using Csla;
    using System;


    #region [ ViviendaServicios ]

    /// <summary>
    /// Only the list carries the ObjectFactory attribute, so its Create and Fetch go to the named
    /// factory.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=ViviendaServicios;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ViviendaServicios : SyEditableChildListBase<ViviendaServicios, ViviendaServicio>
    {
        #region [ Constructors ]

        private ViviendaServicios()
        { /* require use of factory method */ }

        #endregion

        #region [ Factory Methods ]

        internal static ViviendaServicios NewViviendaServicios()
        {
            // Creates an empty list for a dwelling that has no saved services yet.
            return Csla.DataPortal.Create<ViviendaServicios>();
        }

        internal static ViviendaServicios GetViviendaServicios(InfSEVivienda padre)
        {
            // The key is the parent's EnteId, so padre must be non-null and already carry its id.
            return Csla.DataPortal.Fetch<ViviendaServicios>(new SingleCriteria<ViviendaServicios, int>(padre.EnteId));
        }
        #endregion
    }

    #endregion

    #region [ ViviendaServicio ]

    [Serializable]
    public class ViviendaServicio : SyEditableChildBase<ViviendaServicio>, IVersionable
    {
        #region [ Atributos ]

        /// <summary>
        /// "Servicio Id" is the friendly name CSLA uses in rule messages for this property.
        /// </summary>
        private static PropertyInfo<int> ServicioIdProperty = RegisterProperty<int>(new PropertyInfo<int>("ServicioId", "Servicio Id"));
        #endregion


        #region [ Propiedades ]

        [IdentificadorEnteroValido]
        public int ServicioId
        {
            get { return GetProperty(ServicioIdProperty); }
            set { SetProperty(ServicioIdProperty, value); }
        }

        public int TipoViviendaId
        {
            get
            {
                // The value is never stored. Each read walks from this item to its
                // ViviendaServicios and then to that list's InfSEVivienda.
                var viviendaServicios = this.GetForeParent<ViviendaServicios>();
                if (viviendaServicios != null)
                {
                    var padre = viviendaServicios.GetForeParent<InfSEVivienda>();
                    return padre.TipoViviendaId;
                }
                // Reached when the item has no containing list, for example a freshly created item
                // not yet added.
                throw new InvalidOperationException();
            }
        }

        public int VersionRegistro { get; set; }

        #endregion

        #region [ Metodos ]


        /// <summary>
        /// Two services are equal when their ServicioId matches, whatever their other state. other
        /// must not be null.
        /// </summary>
        public override bool Equals(ViviendaServicio other)
        {
            return (ServicioId == other.ServicioId);
        }

        public override int GetHashCode()
        {
            // The hash uses ServicioId, as equality does, so equal items hash alike.
            return ServicioId.GetHashCode();
        }

        #endregion


        #region [ Constructors ]

        private ViviendaServicio()
        { }

        #endregion


        #region [ Factory Methods ]

        public static ViviendaServicio NewViviendaServicio()
        {
            // Makes a new child item. The caller adds it to a ViviendaServicios.
            return Csla.DataPortal.CreateChild<ViviendaServicio>();
        }

        internal static ViviendaServicio GetViviendaServicio(Csla.Data.SafeDataReader sdr)
        {
            // Loads one item from the reader's current row.
            return Csla.DataPortal.FetchChild<ViviendaServicio>(sdr);
        }
        #endregion


    }
    #endregion
}
