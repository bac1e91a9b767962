/*
 * Holds the housing part of a socio-economic record as an editable root object. It has a validated
 * housing-type id, an EnteId taken from its parent InfSocioEconomica, and a ViviendaServicios
 * child that loads lazily. New instances come from DataPortal.Create and existing ones from
 * DataPortal.Fetch by integer id. EnteId can be read only after the object is attached to an
 * InfSocioEconomica parent.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Esta entidad representa la información de vivienda del socio económico
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=InfSEVivienda;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class InfSEVivienda : SyEditableRootBase<InfSEVivienda>
    {
        #region "Propiedades"

        private static readonly PropertyInfo<int> TipoViviendaIdProperty = RegisterProperty<int>(p => p.TipoViviendaId);
        [IdentificadorEnteroValido]
        public int TipoViviendaId
        {
            get { return GetProperty(TipoViviendaIdProperty); }
            set { SetProperty(TipoViviendaIdProperty, value); }
        }

        public int EnteId
        {
            get
            {
                // EnteId is not stored on this object; it is read through the parent. When there
                // is no parent, or the parent is another type, the getter throws
                // InvalidOperationException.
                InfSocioEconomica padre = Parent as InfSocioEconomica;
                if (padre != null)
                    return padre.EnteId;
                throw new InvalidOperationException();
            }
        }

        private static readonly PropertyInfo<ViviendaServicios> ServiciosProperty = RegisterProperty<ViviendaServicios>(p => p.Servicios);
        /// <summary>
        /// servicios que posee la vivienda
        /// </summary>
        public ViviendaServicios Servicios
        {
            get
            {
                // The services child is built the first time it is read, and later reads skip this
                // step because the field now exists. A new InfSEVivienda gets an empty
                // ViviendaServicios, and a fetched one loads the services for this object.
                // LoadProperty sets the field without the change tracking and rule checks that
                // SetProperty performs.
                if (!FieldManager.FieldExists(ServiciosProperty))
                {
                    LoadProperty(ServiciosProperty, IsNew ? ViviendaServicios.NewViviendaServicios() : ViviendaServicios.GetViviendaServicios(this));
                }
                return GetProperty(ServiciosProperty);
            }
        }
        #endregion

        #region "Metodos Factory"

        private InfSEVivienda()
        {
            /* force use of factory methods */
        }

        /// <summary>
        /// Crea una nueva instancia de InfSEVivienda
        /// </summary>
        /// <returns></returns>
        public static InfSEVivienda NewInfSEVivienda()
        {
            return DataPortal.Create<InfSEVivienda>();
        }

        /// <summary>
        /// Obtiene un InfSEVivienda dependiendo de su identificador único
        /// </summary>
        /// <param name="id">Identificador único</param>
        /// <returns></returns>
        internal static InfSEVivienda GetInfSEVivienda(int id)
        {
            return DataPortal.Fetch<InfSEVivienda>(new SingleCriteria<InfSEVivienda, int>(id));
        }
        #endregion
    }
}
