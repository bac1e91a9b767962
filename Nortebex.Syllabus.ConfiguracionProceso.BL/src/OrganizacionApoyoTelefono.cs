/*
 * Models a phone that belongs directly to a support organisation, as an editable CSLA child.
 * Operator, country code, local code, number, type and extension are managed properties, and
 * attribute rules check them. A phone is created through CreateChild or filled from a
 * SafeDataReader row, and GetParent returns the owning OrganizacionApoyo's Id. Unlike the address
 * phone, it has no setNewId, so its list gives it no temporary Id. Equality and hashing use only
 * the number.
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
    /// Descripción resumida de OrganizacionApoyoTelefono
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=OrganizacionApoyoTelefono;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionApoyoTelefono : SyEditableChildBase<OrganizacionApoyoTelefono>, IVersionable
    {
        #region Propiedades

        private static PropertyInfo<int> IdEnteDirProperty = RegisterProperty<int>(c => c.IdEnteDir);
        public int IdEnteDir
        {
            get { return GetProperty(IdEnteDirProperty); }
            set { SetProperty(IdEnteDirProperty, value); }
        }

        private static PropertyInfo<int> IdEnteProperty = RegisterProperty<int>(c => c.IdEnte);
        public int IdEnte
        {
            get { return GetProperty(IdEnteProperty); }
            set { SetProperty(IdEnteProperty, value); }
        }
        private static PropertyInfo<int> OperadoraProperty = RegisterProperty<int>(c => c.Operadora);
        [Requerido]
        [IdentificadorEnteroValido]
        public int Operadora
        {
            get { return GetProperty(OperadoraProperty); }
            set { SetProperty(OperadoraProperty, value); }
        }

        /// <summary>
        /// Required and stored as an int, so the country code cannot keep a leading zero or a plus
        /// sign.
        /// </summary>
        private static PropertyInfo<int> CodigoPaisProperty = RegisterProperty<int>(c => c.CodigoPais);
        [Requerido]
        [IdentificadorEnteroValido]
        public int CodigoPais
        {
            get { return GetProperty(CodigoPaisProperty); }
            set { SetProperty(CodigoPaisProperty, value); }
        }
        private static PropertyInfo<string> CodigoLocalProperty = RegisterProperty<string>(c => c.CodigoLocal);
        /// <summary>
        /// Allows zero to five digits. For example, '' passes and '123456' fails.
        /// </summary>
        [ExpresionRegular(@"^[0-9]{0,5}$")]
        public string CodigoLocal
        {
            get { return GetProperty(CodigoLocalProperty); }
            set { SetProperty(CodigoLocalProperty, value); }
        }

        /// <summary>
        /// Being an int, Numero starts at 0 on a new phone. Equals and GetHashCode depend on it
        /// alone.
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
        [Requerido]
        [IdentificadorEnteroValido]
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
        #endregion

        #region Fabrica
        /// <summary>
        /// CreateChild creates the phone as a child, saved with its parent list rather than on its
        /// own.
        /// </summary>
        public static OrganizacionApoyoTelefono New()
        {
            return DataPortal.CreateChild<OrganizacionApoyoTelefono>();
        }

        /// <summary>
        /// Fills the phone from the reader's current row. The caller keeps ownership of the reader.
        /// </summary>
        public static OrganizacionApoyoTelefono Get(SafeDataReader sdr)
        {
            return DataPortal.FetchChild<OrganizacionApoyoTelefono>(sdr);
        }
        #endregion

        #region Constructores
        private OrganizacionApoyoTelefono() { /* require use of factory method */ }
        #endregion

        #region Metodos Extras
        /// <summary>
        /// Returns the Id of the OrganizacionApoyo that GetForeParent yields for this phone.
        /// </summary>
        public int GetParent() {
            OrganizacionApoyo organizacionApoyo = this.GetForeParent<OrganizacionApoyo>();
            return organizacionApoyo.Id; ;
        }
        #endregion
        /// <summary>
        /// Two phones with the same number but a different extension, type or country code compare
        /// equal. A null other throws in ReadProperty.
        /// </summary>
        public override bool Equals(OrganizacionApoyoTelefono other)
        {
            return this.ReadProperty(NumeroProperty).Equals(other.ReadProperty(NumeroProperty));
        }

        /// <summary>
        /// Uses the same Numero as Equals, so phones that are equal always share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ReadProperty(NumeroProperty).GetHashCode();
        }
        #region Métodos y funciones de la Clase
        #endregion
    }
}
