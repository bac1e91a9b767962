using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Server;
using System.Data.Common;
using Nortebex.Syllabus.Framework.Csla.Base;
using System.ComponentModel.DataAnnotations;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Editable role of a person, with a record version for concurrency.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=PersonaRol;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PersonaRol : SyEditableChildBase<PersonaRol>, IVersionable
    {

        #region Properties

        //Almacena el identificador de rol.
        private static PropertyInfo<int> RolIdProperty = RegisterProperty<int>(typeof(PersonaRol), new PropertyInfo<int>("RolId", "Identificador único del rol"));
        public int RolId
        {
            get { return GetProperty(RolIdProperty); }
            set { SetProperty(RolIdProperty, value); }
        }

        /// <summary>
        /// Record version sent back on save so the store can detect concurrent edits.
        /// </summary>
        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(typeof(PersonaRol), new PropertyInfo<int>("VersionRegistro", "Versión de registro"));
        public int VersionRegistro
        {
            get { return GetProperty(VersionRegistroProperty); }
            set { SetProperty(VersionRegistroProperty, value); }
        }

        //PropertyInfo definición de la propiedad.
        //GetProperty Obtiene el valor en base a la propiedad.
        //SetProperty Establece el valor a la propiedad.
        //REgisterProperty Registra el valor.
        //PropertyInfo funcionalidad a nivel de Csla que permite tener un espacio dedicado a la propiedad.
        //LoadProperty Evita que las reglas se disparen.
        public string RolNombre { get; set; }

        #endregion

        #region OverRide
       
        //Determina si es o no igual a un objeto dado.
        public override bool Equals(PersonaRol other)
        {
            // Equality by id only; two new rows with the same default id count as equal, and a
            // null other throws.
            return Id == other.Id;
        }

        //Determina el hash local del objeto.
        public override int GetHashCode()
        {
            // Hash matches Equals by using the id.
            return Id;
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Created as a root through the data portal, not as a child.
        /// </summary>
        public static PersonaRol New()
        {
            return DataPortal.Create<PersonaRol>();
        }

        public static PersonaRol Get(SafeDataReader sdr)
        {
            return DataPortal.FetchChild<PersonaRol>(sdr);
        }

        private PersonaRol() { /* Para ser utilizado únicamente dentro de la colección de registros */ }
        #endregion
    }
}
