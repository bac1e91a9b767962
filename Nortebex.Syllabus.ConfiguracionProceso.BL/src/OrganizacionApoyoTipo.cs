/*
 * Links a support organisation to one classification under an organisation type, as an editable
 * CSLA child. Both ids are required and checked by attribute rules. An entry is created through
 * CreateChild or read from a SafeDataReader row, and it is kept in OrganizacionApoyoTipos.
 * Equality and hashing look only at the classification.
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
    [Serializable]
    [ObjectFactory("Object=OrganizacionApoyoTipo;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionApoyoTipo : SyEditableChildBase<OrganizacionApoyoTipo>, IVersionable
    {
        #region Propiedades

        private static PropertyInfo<int> TipoOrganizacionIdProperty = RegisterProperty<int>(c => c.TipoOrganizacionId);
        [Requerido]
        [IdentificadorEnteroValido]
        public int TipoOrganizacionId
        {
            get { return GetProperty(TipoOrganizacionIdProperty); }
            set { SetProperty(TipoOrganizacionIdProperty, value); }
        }

        private static PropertyInfo<int> ClasificacionIdProperty = RegisterProperty<int>(c => c.ClasificacionId);
        [Requerido]
        [IdentificadorEnteroValido]
        public int ClasificacionId
        {
            get { return GetProperty(ClasificacionIdProperty); }
            set { SetProperty(ClasificacionIdProperty, value); }
        }

        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(c => c.VersionRegistro);
        public int VersionRegistro
        {
            get { return GetProperty(VersionRegistroProperty); }
            set { SetProperty(VersionRegistroProperty, value); }
        }
        
        #endregion

        #region Fabrica
        public static OrganizacionApoyoTipo New()
        {
            return DataPortal.CreateChild<OrganizacionApoyoTipo>();
        }

        public static OrganizacionApoyoTipo Get(SafeDataReader sdr)
        {
            return DataPortal.FetchChild<OrganizacionApoyoTipo>(sdr);
        }
        #endregion

        #region Constructores
        private OrganizacionApoyoTipo() { /* require use of factory method */ }
        #endregion
        /// <summary>
        /// Compares only ClasificacionId, so the pairs (type 1, class 7) and (type 2, class 7) are
        /// equal. A null other throws in ReadProperty.
        /// </summary>
        public override bool Equals(OrganizacionApoyoTipo other)
        {
            return this.ReadProperty(ClasificacionIdProperty).Equals(other.ReadProperty(ClasificacionIdProperty));
        }

        /// <summary>
        /// Hash uses the classification, as equality does.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ReadProperty(ClasificacionIdProperty).GetHashCode();
        }
        #region Métodos y funciones de la Clase
        #endregion
    }
}
