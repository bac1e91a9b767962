using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Csla;
using Csla.Rules.CommonRules;
using Csla.Serialization;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// T&#237;tulo de las personas que viven con el estudiante
    /// </summary>
    [ObjectFactory("Object=PersonaViveCon;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    [Serializable]
    public class PersonaViveCon : SyEditableChildBase<PersonaViveCon>, IVersionable
    {
        #region Campos persona_vive_con

        /// <summary>
        /// En la edición obtiene o establece VIVE_CON_ID de la table PERSONA_VIVE_CON
        /// </summary>
        private static PropertyInfo<int> ViveConIdProperty = RegisterProperty<int>(new PropertyInfo<int>("ViveConId", "ViveConId"));
        /// <summary>
        /// En la edición obtiene o establece VIVE_CON_ID de la table PERSONA_VIVE_CON
        /// </summary>
        [Requerido]
        [IdentificadorEnteroValido]
        public int ViveConId
        {
            get
            {
                return GetProperty<int>(ViveConIdProperty);
            }

            set
            {
                SetProperty<int>(ViveConIdProperty, value);
            }
        }
        #endregion

        #region Campos auditoria acceso a datos

        /// <summary>
        /// En la edición obtiene o establece VERSION_REGISTRO de la table PERSONA_VIVE_CON
        /// </summary>
        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(new PropertyInfo<int>("VersionRegistro", "VersionRegistro"));
        /// <summary>
        /// En la edición obtiene o establece VERSION_REGISTRO de la table PERSONA_VIVE_CON
        /// </summary>
        [Requerido]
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

        /// <summary>
        /// A new object is never equal to anything, itself included, because it has no stored Id
        /// yet.
        /// </summary>
        public override bool Equals(PersonaViveCon other)
        {
            if (base.IsNew)
            {
                return false;
            }
            else
            {
                // Objects that are already saved compare by Id only; a null other throws.
                return this.Id == other.Id;
            }
        }
        /// <summary>
        /// The hash is the Id, so a new object's hash can change once an Id is assigned; do not
        /// keep new objects in hashed collections.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id;
        }
        public static PersonaViveCon NewPersonaViveCon()
        {
            // Created as a root, while loading uses FetchChild, so creating and loading follow
            // different portal paths.
            return DataPortal.Create<PersonaViveCon>();
        }

        public static PersonaViveCon GetPersonaViveCon(SafeDataReader sdr)
        {
            return Csla.DataPortal.FetchChild<PersonaViveCon>(sdr);
        }
        private PersonaViveCon()
        { }
    }
}
