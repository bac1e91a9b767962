/*
 * Models one academic-training record of a person as an editable CSLA child: institution, degree,
 * optional speciality, score, cycle, a principal flag and a row version. Field checks come from
 * attributes on the properties, plus one rule that demands a speciality only for the bachillerato
 * degree and runs again when either the degree or the speciality changes. Equality and hashing use
 * the base Id, and a new record is never equal to anything.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Server;
using Csla.Validation;
using System.Data.Common;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Framework.Core;
/// <summary>
/// Esta clase define el comportamiento de la formación academica de una persona.
/// </summary>
namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=PersonaFormacionAcademica;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PersonaFormacionAcademica : SyEditableChildBase<PersonaFormacionAcademica>, IVersionable
    {

        #region Propiedades

        /// <summary>
        /// Almacena el identificador único del registro.
        /// </summary>
        private static PropertyInfo<int> OrganizacionIdProperty = RegisterProperty<int>(typeof(PersonaFormacionAcademica), new PropertyInfo<int>("OrganizacionId", "Id organizacion universidad"));
        /// <summary>
        /// Its attributes mark it as required and as a valid integer identifier; an int property
        /// that was never set holds 0.
        /// </summary>
        [Requerido]
        [IdentificadorEnteroValido]
        public int OrganizacionId
        {
            get { return GetProperty(OrganizacionIdProperty); }
            set { SetProperty(OrganizacionIdProperty, value); }
        }

        private static PropertyInfo<String> NombreProperty = RegisterProperty<String>(typeof(PersonaFormacionAcademica), new PropertyInfo<String>("Nombre", "Nombre de la universidad"));
        [Requerido]
        [NombreEntidad]
        public String Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }


        /// <summary>
        /// Nullable because a speciality is optional except for the bachillerato degree; see
        /// VerificarEspecialidad.
        /// </summary>
        private static PropertyInfo<int?> EspecialidadIdProperty = RegisterProperty<int?>(typeof(PersonaFormacionAcademica), new PropertyInfo<int?>("EspecialidadId", "Id especialidad de la universidad"));
        public int? EspecialidadId
        {
            get { return GetProperty(EspecialidadIdProperty); }
            set { SetProperty(EspecialidadIdProperty, value); }
        }

        private static PropertyInfo<int> GradoAcademicoIdProperty = RegisterProperty<int>(typeof(PersonaFormacionAcademica), new PropertyInfo<int>("GradoAcademicoId", "Id grado académico"));
        [IdentificadorEnteroValido]
        [Requerido]
        public int GradoAcademicoId
        {
            get { return GetProperty(GradoAcademicoIdProperty); }
            set { SetProperty(GradoAcademicoIdProperty, value); }
        }

        private static PropertyInfo<String> PuntajeGradoProperty = RegisterProperty<String>(typeof(PersonaFormacionAcademica), new PropertyInfo<String>("PuntajeGrado", "Puntaje get"));
        /// <summary>
        /// Stored as text, so no numeric range is enforced here.
        /// </summary>
        public String PuntajeGrado
        {
            get { return GetProperty(PuntajeGradoProperty); }
            set { SetProperty(PuntajeGradoProperty, value); }
        }

        private static PropertyInfo<int> GradoCicloProperty = RegisterProperty<int>(typeof(PersonaFormacionAcademica), new PropertyInfo<int>("GradoCiclo", "Ciclo de get"));
        public int GradoCiclo
        {
            get { return GetProperty(GradoCicloProperty); }
            set { SetProperty(GradoCicloProperty, value); }
        }

        //bool valor de verdad
        private static PropertyInfo<int?> AbrebiaturaProperty = RegisterProperty<int?>(typeof(PersonaFormacionAcademica), new PropertyInfo<int?>("Abrebiatura", "Abrebiatura del grado"));
        /// <summary>
        /// A nullable int that no rule in this class constrains.
        /// </summary>
        public int? Abrebiatura
        {
            get { return GetProperty(AbrebiaturaProperty); }
            set { SetProperty(AbrebiaturaProperty, value); }
        }

        private static PropertyInfo<bool> PrincipalProperty = RegisterProperty<bool>(typeof(PersonaFormacionAcademica), new PropertyInfo<bool>("Principal", "Indica si es principal el titulo"));
        public bool Principal
        {
            get { return GetProperty(PrincipalProperty); }
            set { SetProperty(PrincipalProperty, value); }
        }

        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(typeof(PersonaFormacionAcademica), new PropertyInfo<int>("VersionRegistro", "Versión del registro"));
        public int VersionRegistro
        {
            get { return GetProperty(VersionRegistroProperty); }
            set { SetProperty(VersionRegistroProperty, value); }
        }
        #endregion

        #region Reglas de Negocio
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            //Especialidad cuando no es obligatorio
            ValidationRules.AddRule<PersonaFormacionAcademica>(VerificarEspecialidad<PersonaFormacionAcademica>, GradoAcademicoIdProperty);
            // The dependency is bidirectional, so changing EspecialidadId also runs the rule
            // attached to GradoAcademicoId again. Clearing the speciality on a bachillerato record
            // therefore breaks the rule at once, and the broken rule is reported on
            // GradoAcademicoId.
            ValidationRules.AddDependentProperty(GradoAcademicoIdProperty, EspecialidadIdProperty, true);
        }
        #endregion

        #region OverRide

        //Determina si es o no igual a un objeto dado.
        public override bool Equals(PersonaFormacionAcademica other)
        {
            // A new object is never equal to another object or to itself, since unsaved records
            // can share the same default Id; a null other gives false.
            return other != null && !IsNew && Id == other.Id;
        }

//Determina el hash local del objeto.
        public override int GetHashCode()
        {
            // This matches Equals for saved records, which compare by Id.
            return Id;
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// A new record is created through the root DataPortal.Create, while loading from a reader
        /// goes through FetchChild.
        /// </summary>
        public static PersonaFormacionAcademica NewPersonaFormacionAcademica()
        {
            return DataPortal.Create<PersonaFormacionAcademica>();
        }

        /// <summary>
        /// Passes the reader to the fetch step of the child data portal to build one record.
        /// </summary>
        public static PersonaFormacionAcademica GetPersonaFormacionAcademica(SafeDataReader sdr)
        {
            return DataPortal.FetchChild<PersonaFormacionAcademica>(sdr);
        }


        private PersonaFormacionAcademica() { }
        #endregion
        #region Validaciones
             
        /// <summary>
        /// Returns false with the Requerido message when the degree equals the bachillerato item id
        /// and the speciality is null or below 1. For example, EspecialidadId 0 fails, 3 passes,
        /// and any other degree passes whatever the speciality.
        /// </summary>
        private static bool VerificarEspecialidad<T>(T target, RuleArgs e) where T : PersonaFormacionAcademica
        {
            // The id is looked up through GetIdItemCmd each time the rule runs, so every change to
            // the degree or the speciality runs that command.
            var tipoBachiller = GetIdItemCmd.Execute("BACHILLERATO", "GRADOACADEMICO");
            if (target.GradoAcademicoId == tipoBachiller)
            {
                if (target.EspecialidadId == null || target.EspecialidadId < 1)
                {
                    e.Description = Nortebex.Syllabus.Recursos.BL.Mensajes.Requerido;
                    return false;
                }
            }
            return true;
        }
        #endregion
    }
}
