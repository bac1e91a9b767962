/*
 * Holds one identification of an ente as a CSLA child object: a type ID, an identification string
 * and a principal flag. Attribute rules limit the string's length and characters. A rule added in
 * AddBusinessRules checks the string against the format for the selected type, and it runs again
 * whenever the type changes. The parent saves the object by passing the owning IEnte to
 * Child_Insert or Child_Update, so that the owner's Id goes to the stored procedures. Child_Insert
 * takes its Database from ApplicationContext.LocalContext, so the caller must have placed one
 * there first.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Nucleo.BL.Entes;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    public class EnteIdentificacion : BusinessBase<EnteIdentificacion>
    {
        #region Fields

        /// <summary>
        /// Registered CSLA property metadata. GetProperty and SetProperty go through these fields
        /// so that rules run, while ReadProperty and LoadProperty read or write the value directly.
        /// </summary>
        private static PropertyInfo<Int32> TipoIdentificacionIDProperty = RegisterProperty<Int32>(p => p.TipoIdentificacionID);
        private static PropertyInfo<String> IdentificacionProperty = RegisterProperty<String>(p => p.Identificacion);
        private static PropertyInfo<Boolean> PrincipalProperty = RegisterProperty<Boolean>(p => p.Principal);

        #endregion

        #region Properties

        [Requerido]
        [IdentificadorEnteroValido]
        public Int32 TipoIdentificacionID
        {
            get { return GetProperty(TipoIdentificacionIDProperty); }
            set { SetProperty(TipoIdentificacionIDProperty, value); }
        }

        /// <summary>
        /// Up to 20 characters, limited by the regex to ASCII letters, digits, comma, period,
        /// underscore, ñ, Ñ and hyphen. Because of the trailing *, an empty string still matches
        /// the regex, so the regex alone does not reject it.
        /// </summary>
        [MaximaLongitudCadena(20)]
        [Requerido]
        [ExpresionRegular("^[a-zA-Z0-9,._ñÑ-]*$")]
        public String Identificacion
        {
            get { return GetProperty(IdentificacionProperty); }
            set { SetProperty(IdentificacionProperty, value); }
        }

        /// <summary>
        /// Persisted as the character "S" or "N" by Child_Insert and Child_Update.
        /// </summary>
        public bool Principal
        {
            get { return GetProperty(PrincipalProperty); }
            set { SetProperty(PrincipalProperty, value); }
        }

        #endregion

        #region Business Methods

        /// <summary>
        /// De acuerdo a los datos suministrados comprueba si ya existe en la base de datos
        /// </summary>
        /// <param name="tipo_identificacion">Tipo de identificación proporcionado</param>
        /// <param name="identificacion">Número de identificación proporcionado</param>
        /// <returns>Variable lógica que indica la existencia o no del identificador</returns>
        public static bool ObtenerIdentificacion(int tipo_identificacion, string identificacion)
        {
            // Returns true only when the command's integer result is exactly 0. For example, a
            // result of 0 gives true, while 1 or -1 gives false.
            int result = ObtenerIdentificacionCmd.Execute(tipo_identificacion, identificacion);

            if (result == 0)
                return true;

            return false;
        }

        #endregion

        #region Validation Rules
        /// <summary>
        /// Añade las reglas de validación
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // Attaches ValidarIdentificacion to Identificacion, so the rule runs each time that
            // property is set.
            ValidationRules.AddRule<EnteIdentificacion>(ValidarIdentificacion<EnteIdentificacion>, IdentificacionProperty);
            // A change to TipoIdentificacionID also rechecks the rules on Identificacion, so a
            // value that was valid under the old type is checked again under the new one. The
            // false argument makes the link one-way.
            ValidationRules.AddDependentProperty(TipoIdentificacionIDProperty, IdentificacionProperty, false);
        }

        /// <summary>
        /// Valida la identificacion de acuerdo al tipo de identificación
        /// </summary>
        private static bool ValidarIdentificacion<T>(T target, RuleArgs e) where T : EnteIdentificacion
        {
            bool resultado = true;

            // With a type ID of 0 the type-specific check is skipped and this rule passes.
            if (target.ReadProperty(TipoIdentificacionIDProperty) != 0)
            {
                var Identificaciones = TiposIdentificacionList.GetTiposIdentificacionList();
                // Looks up the catalog item for the selected type ID and passes its Codigo, not
                // the numeric ID, to the validator together with the current identification
                // string.
                var item = Identificaciones.ObtenerItem(target.ReadProperty(TipoIdentificacionIDProperty));
                var validador = new ValidadorIdentificacion();
                var res = validador.ValidaIdentificacion(item.Codigo, target.Identificacion);

                // The validator's flag decides whether the rule is broken. On failure, the
                // validator's message becomes the broken rule's description.
                if (res.resulado == false)
                {
                    e.Description = res.mensaje;
                }
                return res.resulado;
            }
            return resultado;
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// New EnteIdentificacion Create Child
        /// </summary>
        /// <returns>EnteIdentificacion </returns>
        public static EnteIdentificacion NewIdentificacion()
        {
            // The data portal creates the instance as a child and then invokes Child_Create on it.
            return DataPortal.CreateChild<EnteIdentificacion>();
        }

        /// <summary>
        /// Gets the identificacion.
        /// </summary>
        /// <param name="childData">The child data.</param>
        internal static EnteIdentificacion GetIdentificacion(SafeDataReader childData)
        {
            // Builds a child from the reader's current row through the data portal's child fetch.
            return DataPortal.FetchChild<EnteIdentificacion>(childData);
        }

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="EnteIdentificacion"/>.
        /// </summary>
        private EnteIdentificacion()
        { }

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="EnteIdentificacion"/>.
        /// </summary>
        public EnteIdentificacion(int tipoIdentificacionID, string identificacion)
        {
            // LoadProperty stores the values without running validation rules. MarkAsChild flags
            // the instance as a child, so it is saved through its parent rather than on its own.
            LoadProperty(TipoIdentificacionIDProperty, tipoIdentificacionID);
            LoadProperty(IdentificacionProperty, identificacion);
            MarkAsChild();
        }

        /// <summary>
        /// Loads defaults for a new <see cref="Identificacion" /> object.
        /// </summary>
        protected override void Child_Create()
        {
            base.Child_Create();
        }

        private void Child_Fetch(SafeDataReader childData)
        {
        }

        /// <summary>
        /// Adds ente identificación.
        /// </summary>
        /// <param name="ente">New Tipo que contiene la información del ente</param>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void Child_Insert(IEnte ente)
        {
            // Reuses the Database the caller put in LocalContext rather than opening a new one,
            // and writes it back to LocalContext after the command runs.
            var context = ApplicationContext.LocalContext["Database"] as Database;
            using (var cmd = context.CreateSPCommand("PKG_SGA_IDENTIFICACION.PRC_INS_IDENTIFICACION"))
            {
                context.AddParameterWithValue(cmd, "en_ident", ente.Id);
                context.AddParameterWithValue(cmd, "en_idtipoidentificacionide", ReadProperty(TipoIdentificacionIDProperty));
                context.AddParameterWithValue(cmd, "ec_identificacionide", ReadProperty(IdentificacionProperty));
                // The boolean is sent as a character. For example, Principal true is sent as "S"
                // and false as "N".
                string principal = ReadProperty(PrincipalProperty) ? "S" : "N";
                context.AddParameterWithValue(cmd, "ec_principalide", principal);
                // The version and audit parameters are always sent as the fixed value 1.
                context.AddParameterWithValue(cmd, "en_registroversionide", 1);
                context.AddParameterWithValue(cmd, "en_idaud", 1);
                context.AddParameterWithValue(cmd, "en_ultimoidaud", 1);
                context.AddParameter(cmd, "sn_idide", System.Data.DbType.Int32, System.Data.ParameterDirection.Output);

                context.ExecuteNonQuery(cmd);

                ApplicationContext.LocalContext["Database"] = context;
            }
        }

        /// <summary>
        /// Actualiza ente identificación.
        /// </summary>
        /// <param name="ente">Tipo que contiene la información del ente</param>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void Child_Update(IEnte ente)
        {
            try
            {
                // Unlike Child_Insert, this opens its own Database from the factory and disposes
                // of it at the end of the using block, so it does not touch the one in
                // LocalContext.
                using (Database context = DatabaseFactory.CreateDatabase())
                {
                    using (var cmd = context.CreateSPCommand("PKG_SGA_IDENTIFICACION.PRC_ACT_IDENTIFICACION"))
                    {
                        // Sends the same owner, type, identification and principal values as the
                        // insert, but no version, audit or output parameters.
                        context.AddParameterWithValue(cmd, "en_ident", ente.Id);
                        context.AddParameterWithValue(cmd, "en_idtipoidentificacionide", ReadProperty(TipoIdentificacionIDProperty));
                        context.AddParameterWithValue(cmd, "ec_identificacionide", ReadProperty(IdentificacionProperty));
                        string principal = ReadProperty(PrincipalProperty) ? "S" : "N";
                        context.AddParameterWithValue(cmd, "ec_principalide", principal);
                        context.ExecuteNonQuery(cmd);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        private void Child_DeleteSelf(IEnte ente)
        {

        }

        /// <summary>
        /// Borra ente identificación.
        /// </summary>
        /// <param name="criteria">Criterio de búsqueda compuesto por el identificador único del ente identificación.</param>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void Child_Delete(SingleCriteria<EnteIdentificacion, int> criteria)
        {
            using (Database context = DatabaseFactory.CreateDatabase())
            {
                using (var cmd = context.CreateSPCommand("PKG_SGA_IDENTIFICACION.PRC_INS_IDENTIFICACION"))
                {
                    context.ExecuteNonQuery(cmd);
                    ApplicationContext.LocalContext["Database"] = context;
                }
            }
        }

        #endregion

    }
}
