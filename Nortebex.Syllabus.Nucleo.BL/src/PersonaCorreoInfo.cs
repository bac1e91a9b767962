using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using System.Data.SqlClient;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Esta entidad, representa la información de los correos de la persona
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=PersonaCorreoInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PersonaCorreoInfo : SyReadOnlyChildBase<PersonaCorreoInfo>, IPersonaCorreoInfo
    {
        #region "Metodos Factory"

        /// <summary>
        /// Called per row by PersonaCorreoList while it reads its rows.
        /// </summary>
        internal static PersonaCorreoInfo Get(SafeDataReader childData)
        {
            return DataPortal.FetchChild<PersonaCorreoInfo>(childData);
        }

        private PersonaCorreoInfo()
        {
            /* force use of factory methods */
        }
        #endregion

        #region "Propiedades"

        /// <summary>
        /// Nombre del correo
        /// </summary>
        public string Nombre { get; set; }

        /// <summary>
        /// Tipo de correo
        /// </summary>
        public int TipoCorreoId { get; set; }

        /// <summary>
        /// Nombre del tipo de correo
        /// </summary>
        public string TipoCorreoNombre { get; set; }
        #endregion
              
        /// <summary>
        /// Explicit implementation that forwards to the base Id, so the interface can
        /// set the id without a public setter on this class.
        /// </summary>
        int IPersonaCorreoInfo.Id
        {
            get { return base.Id; }
            set { base.Id = value; }
        }

        #region "Guid"

        /// <summary>
        /// Guid del correo
        /// </summary>
        public Guid Guid { get; set; }

        /// <summary>
        /// Guid del tipo de correo.
        /// </summary>
        public Guid TipoCorreoGuid { get; set; }
        #endregion
    }
}
