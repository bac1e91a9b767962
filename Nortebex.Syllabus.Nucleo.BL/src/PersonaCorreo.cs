using System;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// One e-mail entry of a person. VersionRegistro carries the record version required by
    /// IVersionable.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=PersonaCorreo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PersonaCorreo: SyEditableChildBase<PersonaCorreo>, IVersionable
    {
        #region Atributos
        /// <summary>
        /// Descripcion del correo electrónico en BD
        /// </summary>
        private static PropertyInfo<string> CorreoElectronicoProperty = RegisterProperty<string>(c => c.CorreoElectronico);

        /// <summary>
        /// Indica el tipo de correo electrónico (INSTITUCIONAL / PERSONAL / FAMILIAR) en BD
        /// </summary>
        private static PropertyInfo<int> CorreoTipoProperty = RegisterProperty<int>(c => c.CorreoTipo);

        /// <summary>
        /// Descripcion del identificador de versión en BD
        /// </summary>
        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(c => c.VersionRegistro);
        #endregion

        #region Propiedades
        /// <summary>
        /// The value must be a valid e-mail address, must be present, and is limited to 50
        /// characters.
        /// </summary>
        [CorreoElectronico, Requerido, MaximaLongitudCadena(50)]
        public string CorreoElectronico
        {
            get { return GetProperty(CorreoElectronicoProperty); }
            set { SetProperty(CorreoElectronicoProperty, value); }
        }

        public int CorreoTipo
        {
            get { return GetProperty(CorreoTipoProperty); }
            set { SetProperty(CorreoTipoProperty, value); }
        }

        [Requerido]
        public int VersionRegistro
        {
            get { return GetProperty(VersionRegistroProperty); }
            set { SetProperty(VersionRegistroProperty, value); }
        }
        #endregion

        #region Constructor Miembro

        ///<summary>
        /// Crea una nueva instancia de tipo correo
        ///</summary>
        ///<returns>Un nuevo objeto tipo correo</returns>
        public static PersonaCorreo NewPersonaCorreo()
        {
            return DataPortal.Create<PersonaCorreo>();
        }

        ///<summary>
        /// Obtiene una nueva instancia de tipo correo
        ///</summary>
        ///<returns>Un objeto tipo correo</returns>
        public static PersonaCorreo GetPersonaCorreo(Csla.Data.SafeDataReader sdr)
        {
            return DataPortal.FetchChild<PersonaCorreo>(sdr);
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        private PersonaCorreo() { /* Require use of factory methods */ }
        #endregion

        #region IEquatable<PersonaCorreo> Miembros
        /// <summary>
        /// Devuelve true si 2 correos son iguales
        /// </summary>
        /// <param name="other">Correo con el que se compara</param>
        /// <returns>true si ambos correos son iguales</returns>
        public override bool Equals(PersonaCorreo other)
        {
            // A new entry has no stored Id yet, so two new entries are equal when their addresses
            // match. Saved entries compare by Id only.
            if (IsNew)
                return other.CorreoElectronico == CorreoElectronico;

            return other.Id == Id;
        }

        /// <summary>
        /// The hash uses only Id, so new entries that are equal by address also share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return Id;
        }
        #endregion
    }
}
