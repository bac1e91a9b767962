/*
 * Models one phone attached to a support organisation's address as an editable CSLA child.
 * Operator, country code, local code, number, type and extension are managed properties, and the
 * validation attributes check them. Phones live in OrganizacionApoyoDireccionTelefonos, whose Add
 * gives new ones negative temporary Ids through setNewId. A stored phone is read from a
 * SafeDataReader row through the child portal. Equality and hashing use the number alone.
 */
using System;
using System.Transactions;

using Csla;
using Csla.Data;
using Csla.Server;
using Csla.Validation;

using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    /// <summary>
    /// Descripción resumida de OrganizacionApoyoDireccionTelefono
    /// </summary>
    [Serializable]
    [NotAuthorize]
    [ObjectFactory("Object=OrganizacionApoyoDireccionTelefono;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionApoyoDireccionTelefono : SyEditableChildBase<OrganizacionApoyoDireccionTelefono>, IVersionable
    {
        #region Propiedades
        /// <summary>
        /// Sets Id only while the phone is new, so a loaded phone keeps its stored Id.
        /// OrganizacionApoyoDireccionTelefonos.Add relies on this to hand out -1, -2 and so on.
        /// </summary>
        public void setNewId(int identificador)
        {
            if (IsNew)
            {
                Id = identificador;
            }
        }

        private static PropertyInfo<int> IdEnteDirProperty = RegisterProperty<int>(c => c.IdEnteDir);
        public int IdEnteDir
        {
            get { return GetProperty(IdEnteDirProperty); }
            set { SetProperty(IdEnteDirProperty, value); }
        }

        private static PropertyInfo<int> IdOrganizacionProperty = RegisterProperty<int>(c => c.IdOrganizacion);
        public int IdOrganizacion
        {
            get { return GetProperty(IdOrganizacionProperty); }
            set { SetProperty(IdOrganizacionProperty, value); }
        }

        private static PropertyInfo<string> IdentificacionProperty = RegisterProperty<string>(c => c.Identificacion);
        public string Identificacion
        {
            get { return GetProperty(IdentificacionProperty); }
            set { SetProperty(IdentificacionProperty, value); }
        }

        private static PropertyInfo<int> OperadoraProperty = RegisterProperty<int>(c => c.Operadora);
        [IdentificadorEnteroValido]
        [Requerido]
        public int Operadora
        {
            get { return GetProperty(OperadoraProperty); }
            set { SetProperty(OperadoraProperty, value); }
        }

        private static PropertyInfo<int> CodigoPaisProperty = RegisterProperty<int>(c => c.CodigoPais);
        public int CodigoPais
        {
            get { return GetProperty(CodigoPaisProperty); }
            set { SetProperty(CodigoPaisProperty, value); }
        }

        private static PropertyInfo<string> CodigoLocalProperty = RegisterProperty<string>(c => c.CodigoLocal);
        /// <summary>
        /// Allows zero to five digits. For example, '' and '02' pass, while '123456' and '2a' fail.
        /// </summary>
        [ExpresionRegular(@"^[0-9]{0,5}$")]
        public string CodigoLocal
        {
            get { return GetProperty(CodigoLocalProperty); }
            set { SetProperty(CodigoLocalProperty, value); }
        }

        /// <summary>
        /// Held as an int, so the number cannot keep leading zeros and is limited to the Int32
        /// range. Equals and GetHashCode use this value alone.
        /// </summary>
        private static PropertyInfo<int> NumeroProperty = RegisterProperty<int>(c => c.Numero);
        [NumeroTelefono]
        [IdentificadorEnteroValido]
        [Requerido]
        public int Numero
        {
            get { return GetProperty(NumeroProperty); }
            set { SetProperty(NumeroProperty, value); }
        }

        private static PropertyInfo<int> TelefonoTipoProperty = RegisterProperty<int>(c => c.TelefonoTipo);
        [IdentificadorEnteroValido]
        [Requerido]
        public int TelefonoTipo
        {
            get { return GetProperty(TelefonoTipoProperty); }
            set { SetProperty(TelefonoTipoProperty, value); }
        }

        private static PropertyInfo<int> NumeroExtensionProperty = RegisterProperty<int>(c => c.NumeroExtension);
        public int NumeroExtension
        {
            get { return GetProperty(NumeroExtensionProperty); }
            set { SetProperty(NumeroExtensionProperty, value); }
        }

        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(c => c.VersionRegistro);
        public int VersionRegistro
        {
            get { return GetProperty(VersionRegistroProperty); }
            set { SetProperty(VersionRegistroProperty, value); }
        }

        /// <summary>
        /// The lambda on VersionRegistroDTE is what binds this field to its property in CSLA. The
        /// field's own name plays no part in that binding.
        /// </summary>
        private static PropertyInfo<int?> VersionRegistroDETProperty = RegisterProperty<int?>(c => c.VersionRegistroDTE);
        [IdentificadorEnteroValido]
        public int? VersionRegistroDTE
        {
            get { return GetProperty(VersionRegistroDETProperty); }
            set { SetProperty(VersionRegistroDETProperty, value); }
        }

        #endregion

        #region Fabrica
        /// <summary>
        /// Creates the phone through DataPortal.Create. Pass it to
        /// OrganizacionApoyoDireccionTelefonos.Add while its Id is still 0 so it receives a
        /// temporary negative Id.
        /// </summary>
        public static OrganizacionApoyoDireccionTelefono New()
        {
            return DataPortal.Create<OrganizacionApoyoDireccionTelefono>();
        }

        /// <summary>
        /// Fills the phone from the reader's current row. The caller keeps ownership of the reader.
        /// </summary>
        public static OrganizacionApoyoDireccionTelefono Get(SafeDataReader sdr)
        {
            return DataPortal.FetchChild<OrganizacionApoyoDireccionTelefono>(sdr);
        }
        #endregion

        #region Constructores
        private OrganizacionApoyoDireccionTelefono() { /* require use of factory method */ }
        #endregion
        #region Metodos Extras
        /// <summary>
        /// Returns the OrganizacionApoyoDireccion that GetForeParent yields, which gives access to
        /// the owning address object rather than just its Id.
        /// </summary>
        public OrganizacionApoyoDireccion GetParentDireccion() {
          return  this.GetForeParent<OrganizacionApoyoDireccion>();
        }
        #endregion
        /// <summary>
        /// Compares only Numero, so two phones with number 2345678 are equal even if their
        /// extension, local code or type differ. A null other throws in ReadProperty.
        /// </summary>
        public override bool Equals(OrganizacionApoyoDireccionTelefono other)
        {
            return this.ReadProperty(NumeroProperty).Equals(other.ReadProperty(NumeroProperty));
        }

        /// <summary>
        /// Hash is the number, which Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            // An int Numero can never be null, so unlike the address hash no null guard is needed.
            return this.ReadProperty(NumeroProperty).GetHashCode();
        }
        #region Métodos y funciones de la Clase
        #endregion
    }
}
