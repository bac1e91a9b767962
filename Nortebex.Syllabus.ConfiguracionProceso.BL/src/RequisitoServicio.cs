/*
 * Represents the link between a requirement and a service as a CSLA editable child object that
 * carries a record version for concurrency checks. The service id is stored through a property
 * field named CategoriaIdProperty. Two links are equal when both their service id and their Id
 * match.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Csla.Serialization;
using Csla.Validation;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{

    [Serializable()]
    [ObjectFactory("Object=RequisitoServicio;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public partial class RequisitoServicio : SyEditableChildBase<RequisitoServicio>, IVersionable
    {

        #region Propiedades

        /// <summary>
        /// This field backs ServicioId despite its name; the getter and setter below both use it.
        /// </summary>
        private static PropertyInfo<int> CategoriaIdProperty = RegisterProperty<int>(c => c.ServicioId);

        [IdentificadorEnteroValido]
        [Requerido]
        public int ServicioId
        {
            get { return GetProperty(CategoriaIdProperty); }
            set { SetProperty(CategoriaIdProperty, value); }
        }

        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(c => c.VersionRegistro);
        public int VersionRegistro
        {
            get { return GetProperty(VersionRegistroProperty); }
            set { SetProperty(VersionRegistroProperty, value); }
        }
        #endregion

        #region Otros

        /// <summary>
        /// This returns the owning Requisito found through GetForeParent, called on this object
        /// viewed as IModifiableChild.
        /// </summary>
        public Requisito GetParent()
        {
            return (this as IModifiableChild).GetForeParent<Requisito>();
        }

        #endregion

        #region Metodos

        #region Factory Methods

        /// <summary>
        /// This is internal, so only code in this assembly, such as the parent requirement, creates
        /// links.
        /// </summary>
        internal static RequisitoServicio NewRequisitoServicio()
        {
            return DataPortal.Create<RequisitoServicio>();
        }

        internal static RequisitoServicio GetRequisitoCategoria(SafeDataReader sdr)
        {
            return DataPortal.Fetch<RequisitoServicio>(sdr);
        }
        #endregion

        private RequisitoServicio()
        {
        }

        /// <summary>
        /// RunLocal keeps child creation on the calling side instead of sending it through the data
        /// portal, and it reuses DataPortal_Create for default values.
        /// </summary>
        [RunLocal]
        protected override void Child_Create()
        {
            DataPortal_Create();
        }

        #endregion
        public override bool Equals(RequisitoServicio other)
        {
            return other.ServicioId == this.ServicioId && other.Id == this.Id;
        }
        public override int GetHashCode()
        {
            // The hash uses only Id. Objects that Equals treats as equal share the same Id, so
            // they also produce the same hash.
            return this.Id;
        }
    }
}
