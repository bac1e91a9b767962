/*
 * Editable child business object for one contact of a support organization: a person id, the
 * position (Cargo) held and a record version. It is created with New, built from a data reader
 * with Get(SafeDataReader), or fetched by an identification string. All three go through the CSLA
 * data portal child methods, because the constructor is private.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable()]
    [ObjectFactory("Object=OrganizacionApoyoContacto;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionApoyoContacto : SyEditableChildBase<OrganizacionApoyoContacto>, IVersionable
    {
        #region Propiedades
        [IdentificadorEnteroValido]
        [Requerido]
        public int PersonaId
        {
            get { return GetProperty<int>(PersonaIdProperty); }
            set { SetProperty<int>(PersonaIdProperty, value); }
        }

        [DescripcionEntidad]
        [Requerido]
        public string Cargo
        {
            get { return GetProperty<string>(CargoProperty); }
            set { SetProperty<string>(CargoProperty, value); }
        }

        public int VersionRegistro
        {
            get
            {
                return GetProperty<int>(VersionRegistroProperty);
            }
            set
            {
                SetProperty<int>(VersionRegistroProperty, value);
            }
        }
        #endregion

        #region Campos
        private static PropertyInfo<int> PersonaIdProperty = RegisterProperty<int>(c => c.PersonaId);

        private static PropertyInfo<string> CargoProperty = RegisterProperty<string>(c => c.Cargo);

        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(c => c.VersionRegistro);
        #endregion

        #region Metodos
        public override bool Equals(OrganizacionApoyoContacto other)
        {
            return false;
        }

        /// <summary>
        /// The hash derives from the Id field, read with ReadProperty, which skips the
        /// authorization check that a GetProperty call would make.
        /// </summary>
        public override int GetHashCode()
        {
            return ReadProperty(IdProperty).GetHashCode();
        }

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        public static OrganizacionApoyoContacto New()
        {
            return DataPortal.CreateChild<OrganizacionApoyoContacto>();
        }

        /// <summary>
        /// Builds a contact from the reader passed in. No null check is made here, unlike
        /// Get(string).
        /// </summary>
        public static OrganizacionApoyoContacto Get(SafeDataReader sdr)
        {
            return DataPortal.FetchChild<OrganizacionApoyoContacto>(sdr);
        }

        /// <summary>
        /// A null identification throws ArgumentNullException before any data access. Otherwise the
        /// string is wrapped in a SingleCriteria for FetchChild.
        /// </summary>
        public static OrganizacionApoyoContacto Get(string identificacion)
        {
            if (identificacion == null)
                throw new ArgumentNullException("Identificación");
            return DataPortal.FetchChild<OrganizacionApoyoContacto>(new SingleCriteria<OrganizacionApoyoContacto, string>(identificacion));
        }
        #endregion

        #region Cronicas
        private OrganizacionApoyoContacto()
        {
            /* Require use of factory methods */
        }

        #endregion
    }
}
