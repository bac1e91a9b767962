/*
 * Models one address of a support organisation as an editable CSLA child. The street names, house
 * number and reference are required and checked by attribute rules, and each address owns a phone
 * list that is loaded the first time it is read. OrganizacionApoyoDireccions.Add gives a new
 * address a negative temporary Id through setNewId, and a stored address is filled from a
 * SafeDataReader row through the child data portal. Equality and hashing both use only Numero, so
 * any code that compares items treats two addresses with the same house number as the same item.
 */
using System;
using System.Transactions;

using Csla;
using Csla.Data;
using Csla.Server;
using Csla.Validation;

using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=OrganizacionApoyoDireccion;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionApoyoDireccion : SyEditableChildBase<OrganizacionApoyoDireccion>, IVersionable
    {
        #region Propiedades
        /// <summary>
        /// Replaces Id only while the object is new. On a fetched address the call does nothing, so
        /// a stored Id is never overwritten. The list's Add passes values such as -1 and -2, which
        /// keeps temporary Ids apart from database ones.
        /// </summary>
        public void setNewId(int identificador)
        {
            if (IsNew)
            {
                Id = identificador;
            }
        }

        private static PropertyInfo<int> IdDirEnteProperty = RegisterProperty<int>(c => c.IdDirEnte);
        public int IdDirEnte
        {
            get { return GetProperty(IdDirEnteProperty); }
            set { SetProperty(IdDirEnteProperty, value); }
        }

        private static PropertyInfo<int> TipoDireccionIdProperty = RegisterProperty<int>(c => c.TipoDireccionId);
        public int TipoDireccionId
        {
            get { return GetProperty(TipoDireccionIdProperty); }
            set { SetProperty(TipoDireccionIdProperty, value); }
        }

        private static PropertyInfo<string> CallePrincipalProperty = RegisterProperty<string>(c => c.CallePrincipal);
        [Requerido]
        [NombreCalle]
        public string CallePrincipal
        {
            get { return GetProperty(CallePrincipalProperty); }
            set { SetProperty(CallePrincipalProperty, value); }
        }

        private static PropertyInfo<string> NumeroProperty = RegisterProperty<string>(c => c.Numero);
        [Requerido]
        [NumeroCasa]
        public string Numero
        {
            get { return GetProperty(NumeroProperty); }
            set { SetProperty(NumeroProperty, value); }
        }

        private static PropertyInfo<string> CalleTransversalProperty = RegisterProperty<string>(c => c.CalleTransversal);
        [Requerido]
        [NombreCalle]
        public string CalleTransversal
        {
            get { return GetProperty(CalleTransversalProperty); }
            set { SetProperty(CalleTransversalProperty, value); }
        }

        private static PropertyInfo<string> ReferenciaProperty = RegisterProperty<string>(c => c.Referencia);
        [Requerido]
        [Referencia]
        public string Referencia
        {
            get { return GetProperty(ReferenciaProperty); }
            set { SetProperty(ReferenciaProperty, value); }
        }

        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(c => c.VersionRegistro);
        public int VersionRegistro
        {
            get { return GetProperty(VersionRegistroProperty); }
            set { SetProperty(VersionRegistroProperty, value); }
        }

        private static PropertyInfo<int?> VersionRegistroDEFProperty = RegisterProperty<int?>(c => c.VersionRegistroDEF);
        public int? VersionRegistroDEF
        {
            get { return GetProperty(VersionRegistroDEFProperty); }
            set { SetProperty(VersionRegistroDEFProperty, value); }
        }

        private static PropertyInfo<OrganizacionApoyoDireccionTelefonos> TelefonosProperty = RegisterProperty<OrganizacionApoyoDireccionTelefonos>(c => c.Telefonos);
        public OrganizacionApoyoDireccionTelefonos Telefonos
        {
            get
            {
                // Loads the list lazily on first read. A new address gets an empty list from New,
                // and a fetched one loads the phones stored under this Id. LoadProperty does not
                // run rules or mark the address dirty, and later reads return the same instance.
                // For a new address with a temporary Id such as -2, no fetch is attempted, because
                // that Id exists only in memory.
                if (!FieldManager.FieldExists(TelefonosProperty))
                    LoadProperty(TelefonosProperty, IsNew ? OrganizacionApoyoDireccionTelefonos.New() : OrganizacionApoyoDireccionTelefonos.Get(this.Id));
                return GetProperty(TelefonosProperty);
            }
        }

        #endregion

        #region Fabrica
        /// <summary>
        /// CreateChild creates the address as a child. It is meant to sit in an
        /// OrganizacionApoyoDireccions list and be saved with its parent, not on its own.
        /// </summary>
        public static OrganizacionApoyoDireccion New() 
        {
            return DataPortal.CreateChild<OrganizacionApoyoDireccion>();            
        }

        /// <summary>
        /// Fills the address from the reader's current row. The caller owns the open reader and its
        /// position.
        /// </summary>
        public static OrganizacionApoyoDireccion Get(SafeDataReader sdr)
        {
            return DataPortal.FetchChild<OrganizacionApoyoDireccion>(sdr);
        }
        #endregion

        #region Constructores
        private OrganizacionApoyoDireccion() { /* require use of factory method */ }
        #endregion

        #region Metodos Extras
        /// <summary>
        /// Retorna el identificador de organizacioApoyo
        /// </summary>
        /// <returns></returns>
        public int GetParentOrganizacionApoyo()
        {
            // Returns the Id of the OrganizacionApoyo that GetForeParent yields for this address,
            // so the result depends on the address sitting under such an object.
            OrganizacionApoyo organizacionApoyo = this.GetForeParent<OrganizacionApoyo>();
            return  organizacionApoyo.Id; ;
        }
        #endregion
        /// <summary>
        /// Compares only Numero, so two addresses on different streets that both have number '12'
        /// are equal. A null other throws in ReadProperty, and a null Numero on this object throws
        /// when Equals is called on it.
        /// </summary>
        public override bool Equals(OrganizacionApoyoDireccion other)
        {
            return this.ReadProperty(NumeroProperty).Equals(other.ReadProperty(NumeroProperty));
        }

        /// <summary>
        /// The hash uses Numero, as equality does.
        /// </summary>
        public override int GetHashCode()
        {
            // Maps a null Numero to the empty string so hashing never throws. Null and '' then
            // share a hash, which keeps hashing consistent with equality on that value.
            return (this.ReadProperty(NumeroProperty) ?? string.Empty).GetHashCode();
        }
        #region Métodos y funciones de la Clase
        #endregion
    }
}
