/*
 * Search filter for support organizations, built with New. Each filter is a CSLA managed property
 * carrying validation attributes. OrganizacionApoyoServicioList.Get refuses the criteria unless
 * IsValid is true, and raises the broken rules as the exception text.
 */
using System;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Validations;


namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    /// <summary>
    /// Criterio de busqueda para buscar organizaciones de apoyo a partir de ciertos filtros
    /// </summary>
    [Serializable]
    public class OrganizacionApoyoServicioCriteria : SyCriteriaBase<OrganizacionApoyoServicioCriteria>
    {
        #region Propiedades
        [CodigoEntidad]
        public string OrganizacionCodigo
        {
            get { return GetProperty<string>(OrganizacionCodigoProperty); }
            set { SetProperty<string>(OrganizacionCodigoProperty, value); }
        }

        [NombreEntidad]
        public string OrganizacionNombre
        {
            get { return GetProperty<string>(OrganizacionNombreProperty); }
            set { SetProperty<string>(OrganizacionNombreProperty, value); }
        }

        /// <summary>
        /// Digits only, at most 15 characters. For example, 12345 passes, while 12-345 fails on the
        /// hyphen. The pattern also accepts an empty string and no Requerido is set, so this filter
        /// may be left out.
        /// </summary>
        [ExpresionRegular("^[0-9]*$")]
        [MaximaLongitudCadena(15)]
        public string RUC
        {
            get { return GetProperty<string>(RUCProperty); }
            set { SetProperty<string>(RUCProperty, value); }
        }

        /// <summary>
        /// Nullable, so this filter can be left unset.
        /// </summary>
        [IdentificadorEnteroValido]
        public int? TipoOrganizacionId
        {
            get { return GetProperty<int?>(TipoOrganizacionIdProperty); }
            set { SetProperty<int?>(TipoOrganizacionIdProperty, value); }
        }
        #endregion

        #region Campos

        /// <summary>
        /// Registrations backing the four filters. The getters and setters above pass them to
        /// GetProperty and SetProperty.
        /// </summary>
        private static PropertyInfo<string> OrganizacionCodigoProperty = RegisterProperty<string>(c => c.OrganizacionCodigo);

        private static PropertyInfo<string> OrganizacionNombreProperty = RegisterProperty<string>(c => c.OrganizacionNombre);

        private static PropertyInfo<string> RUCProperty = RegisterProperty<string>(c => c.RUC);

        private static PropertyInfo<int?> TipoOrganizacionIdProperty = RegisterProperty<int?>(c => c.TipoOrganizacionId);
        #endregion

        #region Metodos
        public static OrganizacionApoyoServicioCriteria New()
        {
            return DataPortal.Create<OrganizacionApoyoServicioCriteria>();
        }
        #endregion

        #region Cronicas
        private OrganizacionApoyoServicioCriteria()
        {/* Require use of factory methods */}
        #endregion
    }
}
