/*
 * Read-only child that holds one person role's code and name, built from a row of a data reader.
 * Get hands the reader to the child data portal, and the factory named in the attribute fills the
 * object. The explicit IPersonaRolInfo.Id implementation reads and writes the Id inherited from
 * the base.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Data;
using Csla.Validation;
using Csla.Rules.CommonRules;
using Csla.Server;
using Csla.Serialization;
using System.Xml.Serialization;
using Nortebex.Syllabus.Framework.Validations;
using System.Security.Principal;
using Csla.Rules;
using Nortebex.Syllabus.Framework;
using System.Data.SqlClient;
using System.Data.Common;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=PersonaRolInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PersonaRolInfo : SyReadOnlyChildBase<PersonaRolInfo>, IPersonaRolInfo
    {
        /// <summary>
        /// Unlike the internal setters on the other info types here, these setters are public, so
        /// any caller can change Codigo and Nombre after loading.
        /// </summary>
        public string Codigo { get; set; }

        public string Nombre { get; set; }

        /// <summary>
        /// Internal, so only code in this assembly can build an item from a reader.
        /// </summary>
        internal static PersonaRolInfo Get(SafeDataReader childData)
        {
            return Csla.DataPortal.FetchChild<PersonaRolInfo>(childData);
        }
        private PersonaRolInfo()
        {
        }

        /// <summary>
        /// This explicit implementation lets code working through the interface set the
        /// Id without exposing a public setter.
        /// </summary>
        int IPersonaRolInfo.Id
        {
            // Both accessors pass straight through to the inherited Id, so a value set through the
            // interface is visible through the class.
            get { return this.Id; }
            set
            {
                this.Id = value;
            }
        }
    }
}
