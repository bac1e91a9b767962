using System;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// La clase OrganizacionContactoEmailInfo contiene la dirección de correo electrónico de una Institución.
    /// </summary>
    [Serializable()]
    [Csla.Server.ObjectFactory("Object=OrganizacionContactoEmailInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class OrganizacionContactoEmailInfo : SyReadOnlyChildBase<OrganizacionContactoEmailInfo>
    {
        #region regiondesc Business Methods

        /// <summary>
        /// Registro identificador en base de datos de la dirección de correo electrónico de la Institución.
        /// </summary>
        public int Id { get; internal set; }

        /// <summary>
        /// Dirección de correo electrónico de la Institución.
        /// </summary>
        public string Email { get; internal set; }

        /// <summary>
        /// Name stored with the e-mail entry. It can only be set inside this assembly.
        /// </summary>
        public string Nombre { get; internal set; }

        #endregion

        #region regiondesc Factory Methods

        /// <summary>
        /// Builds one item from the current reader row. The parent list owns the reader and
        /// advances it.
        /// </summary>
        internal static OrganizacionContactoEmailInfo GetOrganizacionContactoEmailInfo(Csla.Data.SafeDataReader childData)
        {
            return Csla.DataPortal.FetchChild<OrganizacionContactoEmailInfo>(childData);
        }

        #endregion

        #region regiondesc Constructors

        private OrganizacionContactoEmailInfo() { ; }

        #endregion
    }
}
