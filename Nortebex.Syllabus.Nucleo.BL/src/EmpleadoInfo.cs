/*
 * Read-only snapshot of one person's basic data (identity, names, nationality, emails and two
 * phone lines), loaded from a stored-procedure result row. It is filled in three ways: as a list
 * child from an already positioned reader, by validated search criteria, or by numeric id. All
 * three paths end in setPropiedades, which maps each column to a registered property. The two root
 * fetches also set Encontrado to tell callers whether a row came back, since a missing person
 * still yields an object rather than null. NombreCompleto and ToString build a display name from
 * the four name parts.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Datos de solo lectura de un empleado
    /// </summary>
    [Serializable]
    public class EmpleadoInfo : ReadOnlyBase<EmpleadoInfo>
    {
        #region Propiedades

        /// <summary>
        /// Each registration ties a property name to the managed field that LoadProperty fills in
        /// setPropiedades and GetProperty reads. The lambda must name the matching public property,
        /// and there are no setters, so values change only through loading.
        /// </summary>
        private static PropertyInfo<int> IdProperty = RegisterProperty<int>(p => p.Id);
        private static PropertyInfo<int> IdNacionalidadProperty = RegisterProperty<int>(p => p.IdNacionalidad);
        private static PropertyInfo<int> IdTipoIdentificacionProperty = RegisterProperty<int>(p => p.IdTipoIdentificacion);
        private static PropertyInfo<int> IdEnteTipoProperty = RegisterProperty<int>(p => p.IdEnteTipo);
        private static PropertyInfo<string> ExtensionSecundarioTelefonoProperty = RegisterProperty<string>(p => p.ExtensionSecundarioTelefono);
        private static PropertyInfo<int> IdOperadoraSecundarioTelefonoProperty = RegisterProperty<int>(p => p.IdOperadoraSecundarioTelefono);
        private static PropertyInfo<string> TelefonoSecundarioProperty = RegisterProperty<string>(p => p.TelefonoSecundario);
        private static PropertyInfo<int> IdTipoSecundarioTelefonoProperty = RegisterProperty<int>(p => p.IdTipoSecundarioTelefono);
        private static PropertyInfo<string> ExtensionPrincipalTelefonoProperty = RegisterProperty<string>(p => p.ExtensionPrincipalTelefono);
        private static PropertyInfo<int> IdOperadoraPrincipalTelefonoProperty = RegisterProperty<int>(p => p.IdOperadoraPrincipalTelefono);
        private static PropertyInfo<string> TelefonoPrincipalProperty = RegisterProperty<string>(p => p.TelefonoPrincipal);
        private static PropertyInfo<int> IdTipoPrincipalTelefonoProperty = RegisterProperty<int>(p => p.IdTipoPrincipalTelefono);
        private static PropertyInfo<string> EmailSecundarioProperty = RegisterProperty<string>(p => p.EmailSecundario);
        private static PropertyInfo<string> EmailPrincipalProperty = RegisterProperty<string>(p => p.EmailPrincipal);
        private static PropertyInfo<string> PrimerNombreProperty = RegisterProperty<string>(p => p.PrimerNombre);
        private static PropertyInfo<string> SegundoNombreProperty = RegisterProperty<string>(p => p.SegundoNombre);
        private static PropertyInfo<string> PrimerApellidoProperty = RegisterProperty<string>(p => p.PrimerApellido);
        private static PropertyInfo<string> SegundoApellidoProperty = RegisterProperty<string>(p => p.SegundoApellido);
        private static PropertyInfo<string> TipoPrincipalTelefonoProperty = RegisterProperty<string>(p => p.TipoPrincipalTelefono);
        private static PropertyInfo<string> TipoSecundarioTelefonoProperty = RegisterProperty<string>(p => p.TipoSecundarioTelefono);
        private static PropertyInfo<string> OperadoraSecundarioTelefonoProperty = RegisterProperty<string>(p => p.OperadoraSecundarioTelefono);
        private static PropertyInfo<string> NacionalidadProperty = RegisterProperty<string>(p => p.Nacionalidad);
        private static PropertyInfo<string> OperadoraPrincipalTelefonoProperty = RegisterProperty<string>(p => p.OperadoraPrincipalTelefono);
        private static PropertyInfo<string> IdentificacionProperty = RegisterProperty<string>(p => p.Identificacion);

        /// <summary>
        /// Identificador del empleado
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            // DataObjectField(true, true) marks Id as the primary key and an identity field for
            // data-binding designers.
            get { return GetProperty(IdProperty); }
        }

        /// <summary>
        /// Identificador de la nacionalidad
        /// </summary>
        public int IdNacionalidad
        {
            get { return GetProperty(IdNacionalidadProperty); }
        }

        /// <summary>
        /// Identificador del tipo de identificación
        /// </summary>
        public int IdTipoIdentificacion
        {
            get { return GetProperty(IdTipoIdentificacionProperty); }
        }

        /// <summary>
        /// Identificador del tipo de ente
        /// </summary>
        public int IdEnteTipo
        {
            get { return GetProperty(IdEnteTipoProperty); }
        }

        /// <summary>
        /// Extensión del teléfono secundario
        /// </summary>
        public String ExtensionSecundarioTelefono
        {
            // Each phone line is described by an extension, a number, a type id and text, and an
            // operator id and text, each loaded from its own column.
            get { return GetProperty(ExtensionSecundarioTelefonoProperty); }
        }

        /// <summary>
        /// Identificador de la operadora del teléfono secundario
        /// </summary>
        public int IdOperadoraSecundarioTelefono
        {
            get { return GetProperty(IdOperadoraSecundarioTelefonoProperty); }
        }

        /// <summary>
        /// Teléfono secundario
        /// </summary>
        public String TelefonoSecundario
        {
            get { return GetProperty(TelefonoSecundarioProperty); }
        }

        /// <summary>
        /// Identificador del tipo de teléfono secundario
        /// </summary>
        public int IdTipoSecundarioTelefono
        {
            get { return GetProperty(IdTipoSecundarioTelefonoProperty); }
        }

        /// <summary>
        /// Extensión del teléfono principal
        /// </summary>
        public String ExtensionPrincipalTelefono
        {
            get { return GetProperty(ExtensionPrincipalTelefonoProperty); }
        }

        /// <summary>
        /// Identificador de la operadora del teléfono principal
        /// </summary>
        public int IdOperadoraPrincipalTelefono
        {
            get { return GetProperty(IdOperadoraPrincipalTelefonoProperty); }
        }

        /// <summary>
        /// Teléfono principal
        /// </summary>
        public String TelefonoPrincipal
        {
            get { return GetProperty(TelefonoPrincipalProperty); }
        }

        /// <summary>
        /// Identificador del tipo de teléfono principal
        /// </summary>
        public int IdTipoPrincipalTelefono
        {
            get { return GetProperty(IdTipoPrincipalTelefonoProperty); }
        }

        /// <summary>
        /// Correo electrónico secundario
        /// </summary>
        public String EmailSecundario
        {
            get { return GetProperty(EmailSecundarioProperty); }
        }

        /// <summary>
        /// Correo electrónico principal
        /// </summary>
        public String EmailPrincipal
        {
            get { return GetProperty(EmailPrincipalProperty); }
        }

        /// <summary>
        /// Primer nombre
        /// </summary>
        public String PrimerNombre
        {
            get { return GetProperty(PrimerNombreProperty); }
        }

        /// <summary>
        /// Segundo nombre
        /// </summary>
        public String SegundoNombre
        {
            get { return GetProperty(SegundoNombreProperty); }
        }

        /// <summary>
        /// Primer apellido
        /// </summary>
        public String PrimerApellido
        {
            get { return GetProperty(PrimerApellidoProperty); }
        }

        /// <summary>
        /// Segundo apellido
        /// </summary>
        public String SegundoApellido
        {
            get { return GetProperty(SegundoApellidoProperty); }
        }

        /// <summary>
        /// Tipo del teléfono principal
        /// </summary>
        public String TipoPrincipalTelefono
        {
            get { return GetProperty(TipoPrincipalTelefonoProperty); }
        }

        /// <summary>
        /// Tipo del teléfono secundario
        /// </summary>
        public String TipoSecundarioTelefono
        {
            get { return GetProperty(TipoSecundarioTelefonoProperty); }
        }

        /// <summary>
        /// Operadora del teléfono secundario
        /// </summary>
        public String OperadoraSecundarioTelefono
        {
            get { return GetProperty(OperadoraSecundarioTelefonoProperty); }
        }

        /// <summary>
        /// Nacionalidad
        /// </summary>
        public String Nacionalidad
        {
            get { return GetProperty(NacionalidadProperty); }
        }

        /// <summary>
        /// Operadora del teléfono principal
        /// </summary>
        public String OperadoraPrincipalTelefono
        {
            get { return GetProperty(OperadoraPrincipalTelefonoProperty); }
        }

        /// <summary>
        /// Número de identificación
        /// </summary>
        public String Identificacion
        {
            get { return GetProperty(IdentificacionProperty); }
        }

        /// <summary>
        /// Indica si se encontró la persona consultada
        /// </summary>
        public bool Encontrado { get; internal set; }

        /// <summary>
        /// Apellidos y nombres de la persona
        /// </summary>
        public String NombreCompleto
        {
            get
            {
                // Surnames come first, then given names, joined by single spaces. With surnames
                // "X" and "Y", first name "Z" and a null second name, the result is "X Y Z " with
                // a trailing space, because String.Format renders null as empty.
                return String.Format("{0} {1} {2} {3}", PrimerApellido, SegundoApellido, PrimerNombre, SegundoNombre);
            }
        }

        /// <summary>
        /// Retorna el nombre completo
        /// </summary>
        public override string ToString()
        {
            // Returning the full name lets lists and debuggers that call ToString show the
            // person's name.
            return NombreCompleto;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Carga un empleado desde el lector de datos dado.
        /// </summary>
        /// <param name="dataReader">Lector de datos</param>
        internal static EmpleadoInfo GetReadOnlyChild(SafeDataReader dataReader)
        {
            // Called by EmpleadoList once per row while its reader is positioned; the reader is
            // checked here because the child fetch reads columns from it straight away.
            if (dataReader == null)
            {
                throw new ArgumentNullException("dataReader");
            }
            // FetchChild routes to Child_Fetch, which does not set Encontrado, so list children
            // keep it false.
            return DataPortal.FetchChild<EmpleadoInfo>(dataReader);
        }

        /// <summary>
        /// Recupera los datos básicos de la persona que cumple con el criterio dado.
        /// </summary>
        /// <param name="criteria">Criterio de búsqueda</param>
        public static EmpleadoInfo GetDatosBasicos(PersonaCriterioBasico criteria)
        {
            // Checks run before any data-portal call: a null criteria raises ArgumentNullException
            // with the resource message.
            if (criteria == null)
            {
                throw new ArgumentNullException(Mensajes.CriteriaNula);
            }
            if (!criteria.IsValid)
            {
                // A criteria with broken rules raises ArgumentException carrying the text of its
                // broken rules collection, so callers see every failure at once.
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            }

            // The data portal dispatches on the argument type to the PersonaCriterioBasico
            // overload of DataPortal_Fetch.
            return DataPortal.Fetch<EmpleadoInfo>(criteria);
        }

        /// <summary>
        /// Recupera los datos básicos de la persona por su identificador.
        /// </summary>
        /// <param name="identificador">Identificador de la persona</param>
        public static EmpleadoInfo GetDatosBasicos(int identificador)
        {
            // The id is not validated; it is wrapped in a SingleCriteria so the id-based
            // DataPortal_Fetch is chosen.
            EmpleadoInfo empleado = DataPortal.Fetch<EmpleadoInfo>(new SingleCriteria<EmpleadoInfo, int>(identificador));
            return empleado;
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Private so that instances come only from the factories and the data portal.
        /// </summary>
        private EmpleadoInfo()
        { }

        private void Child_Fetch(SafeDataReader dataReader)
        {
            // The reader is already on the current row, so this only maps columns; advancing the
            // reader is left to the calling list.
            setPropiedades(dataReader);
        }

        /// <summary>
        /// Looks a person up by role code, identification type and identification number through a
        /// procedure whose rows come back through the sq_resultados output.
        /// </summary>
        private void DataPortal_Fetch(PersonaCriterioBasico criteria)
        {
            // The using blocks dispose the database and command even if the read throws.
            using (Database db = DatabaseFactory.CreateDatabase())
            {
                using (IDbCommand cmd = db.CreateSPCommand("PKG_SGA_PERSONA.PRC_OBT_PERSONA"))
                {
                    db.AddParameterWithValue(cmd, "ec_rol_persona", criteria.CodigoRolPersona);
                    db.AddParameterWithValue(cmd, "en_tipo_id", criteria.TipoIdentificacionId);
                    db.AddParameterWithValue(cmd, "ec_identificacion", criteria.Identificacion);
                    db.AddParameter(cmd, "sq_resultados", DbType.Object, ParameterDirection.Output);

                    using (SafeDataReader dr = db.ExecuteSafeDataReader(cmd))
                    {
                        // Only the first row is read, and any further rows are ignored; with no
                        // row, Encontrado is false and no property is loaded.
                        if (dr.Read())
                        {
                            setPropiedades(dr);
                            Encontrado = true;
                        }
                        else
                        {
                            Encontrado = false;
                        }
                    }
                }
            }
        }

        private void DataPortal_Fetch(SingleCriteria<EmpleadoInfo, int> criteria)
        {
            using (Database db = DatabaseFactory.CreateDatabase())
            {
                // Same lookup, keyed only by the person's numeric id, using the id variant of the
                // procedure.
                using (IDbCommand cmd = db.CreateSPCommand("PKG_SGA_PERSONA.PRC_OBT_PERSONA_ID"))
                {
                    db.AddParameterWithValue(cmd, "en_id", criteria.Value);
                    db.AddParameter(cmd, "sq_resultados", DbType.Object, ParameterDirection.Output);

                    using (SafeDataReader dr = db.ExecuteSafeDataReader(cmd))
                    {
                        // As in the criteria fetch, the first row alone decides Encontrado and
                        // fills the properties.
                        if (dr.Read())
                        {
                            setPropiedades(dr);
                            Encontrado = true;
                        }
                        else
                        {
                            Encontrado = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps one result row onto every registered property. The column names must match those
        /// returned by PRC_OBT_PERSONA, PRC_OBT_PERSONA_ID and PRC_OBT_PERSONAS, since readers from
        /// all three reach this method.
        /// </summary>
        private void setPropiedades(SafeDataReader sfd)
        {
            // Id columns are read as objects and passed through Convert.ToInt32, so numeric column
            // types other than Int32, such as decimal, are also accepted.
            LoadProperty(IdProperty, Convert.ToInt32(sfd.GetValue("ent_id")));
            LoadProperty(IdNacionalidadProperty, Convert.ToInt32(sfd.GetValue("ent_nacionalidad_id")));
            LoadProperty(IdTipoIdentificacionProperty, Convert.ToInt32(sfd.GetValue("ent_identificacion_tipo_id")));
            LoadProperty(IdEnteTipoProperty, Convert.ToInt32(sfd.GetValue("ent_tipo_ente_id")));
            // Text columns are read with SafeDataReader.GetString, which converts database nulls
            // instead of throwing.
            LoadProperty(ExtensionSecundarioTelefonoProperty, sfd.GetString("ent_telefono_secu_extension"));
            LoadProperty(IdOperadoraSecundarioTelefonoProperty, Convert.ToInt32(sfd.GetValue("ent_telefono_secu_operadora_id")));
            LoadProperty(TelefonoSecundarioProperty, sfd.GetString("ent_telefono_secu"));
            LoadProperty(IdTipoSecundarioTelefonoProperty, Convert.ToInt32(sfd.GetValue("ent_telefono_secu_tipo_id")));
            LoadProperty(ExtensionPrincipalTelefonoProperty, sfd.GetString("ent_telefono_prin_extension"));
            LoadProperty(IdOperadoraPrincipalTelefonoProperty, Convert.ToInt32(sfd.GetValue("ent_telefono_prin_operadora_id")));
            LoadProperty(TelefonoPrincipalProperty, sfd.GetString("ent_telefono_prin"));
            LoadProperty(IdTipoPrincipalTelefonoProperty, Convert.ToInt32(sfd.GetValue("ent_telefono_prin_tipo_id")));
            LoadProperty(EmailSecundarioProperty, sfd.GetString("ent_email_secundario"));
            LoadProperty(EmailPrincipalProperty, sfd.GetString("ent_email_principal"));
            LoadProperty(PrimerNombreProperty, sfd.GetString("per_primer_nombre"));
            LoadProperty(SegundoNombreProperty, sfd.GetString("per_segundo_nombre"));
            LoadProperty(PrimerApellidoProperty, sfd.GetString("per_primer_apellido"));
            LoadProperty(SegundoApellidoProperty, sfd.GetString("per_segundo_apellido"));
            LoadProperty(TipoPrincipalTelefonoProperty, sfd.GetString("ent_telefono_prin_tipo"));
            LoadProperty(TipoSecundarioTelefonoProperty, sfd.GetString("ent_telefono_secu_tipo"));
            LoadProperty(OperadoraSecundarioTelefonoProperty, sfd.GetString("ent_telefono_secu_operadora"));
            LoadProperty(NacionalidadProperty, sfd.GetString("ent_nacionalidad"));
            LoadProperty(OperadoraPrincipalTelefonoProperty, sfd.GetString("ent_telefono_prin_operadora"));
            // The order of these loads does not matter, since each call writes only its own field.
            LoadProperty(IdentificacionProperty, sfd.GetString("ent_identificacion"));
        }

        #endregion
    }
}
