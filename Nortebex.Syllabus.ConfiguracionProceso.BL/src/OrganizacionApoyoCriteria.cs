/*
 * Holds the search filter for support organisations: code, name, RUC and organisation type, each a
 * managed CSLA property checked by the validation attributes placed on it. A caller gets an
 * instance from New, fills in the fields, and hands it to OrganizacionApoyoList.Get. That method
 * rejects it if IsValid is false and otherwise wraps it in a PagingCriteria for DataPortal.Fetch,
 * so a broken rule here stops the query before it is sent.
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
    public class OrganizacionApoyoCriteria :SyCriteriaBase<OrganizacionApoyoCriteria>
    {
        #region Propiedades

        private static PropertyInfo<string> OrganizacionCodigoProperty = RegisterProperty<string>(c => c.OrganizacionCodigo);
        [CodigoEntidad]
        public string OrganizacionCodigo
        {
            get
            {
                return GetProperty(OrganizacionCodigoProperty);
            }
            set
            {
                SetProperty(OrganizacionCodigoProperty, value);
            }
        }

        private static PropertyInfo<string> OrganizacionNombreProperty = RegisterProperty<string>(c => c.OrganizacionNombre);
        [NombreEntidad]
        public string OrganizacionNombre
        {
            get
            {
                return GetProperty(OrganizacionNombreProperty);
            }
            set
            {
                SetProperty(OrganizacionNombreProperty, value);
            }
        }

        /// <summary>
        /// Only digits, and at most 15 characters. The pattern uses *, so an empty string passes
        /// it. For example, '0991234567001' passes both rules, while '09-91' fails the pattern.
        /// </summary>
        private static PropertyInfo<string> RUCProperty = RegisterProperty<string>(c => c.RUC);
        [MaximaLongitudCadena(15)]
        [ExpresionRegular(@"^[0-9]*$")]
        public string RUC
        {
            get
            {
                return GetProperty(RUCProperty);
            }
            set
            {
                SetProperty(RUCProperty, value);
            }
        }

        private static PropertyInfo<int?> TipoOrganizacionIdProperty = RegisterProperty<int?>(c => c.TipoOrganizacionId);
        [IdentificadorEnteroValido]
        public int? TipoOrganizacionId
        {
            get
            {
                return GetProperty(TipoOrganizacionIdProperty);
            }
            set
            {
                SetProperty(TipoOrganizacionIdProperty, value);
            }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Goes through DataPortal.Create rather than the constructor, so any create handling the
        /// portal does for this type is applied. The public constructor still allows a plain new
        /// that skips the portal.
        /// </summary>
        public static OrganizacionApoyoCriteria New()
        {
            return DataPortal.Create<OrganizacionApoyoCriteria>();
        }

        #endregion

        public OrganizacionApoyoCriteria() 
        {
        
        }

        
        /// <summary>
        /// Registers no rules beyond those from base.AddBusinessRules. Keep that call first if
        /// rules are ever added here.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }
        


        #region Métodos y funciones de la Clase

        #endregion
    }
}
