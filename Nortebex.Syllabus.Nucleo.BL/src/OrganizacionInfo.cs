/*
 * Read-only organization record, loaded either as a root object by identification string or
 * numeric entity id, or as a child from a reader row that another object has already positioned.
 * Both root paths call a stored procedure, read at most the first row, copy its columns through
 * SetPropiedades and then set Encontrado, so a missing organization still returns an object rather
 * than failing. The child path shares SetPropiedades but leaves Encontrado untouched.
 */
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using System.ComponentModel;
using Csla;
using Csla.Data;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable()]
    public class OrganizacionInfo : Csla.ReadOnlyBase<OrganizacionInfo>
    {

        #region Atributos

        private static Csla.PropertyInfo<int> IdProperty = RegisterProperty<int>(c => c.Id);
        public static Csla.PropertyInfo<int> AgrupacionIdProperty = RegisterProperty<int>(c => c.AgrupacionId);
        public static Csla.PropertyInfo<string> AgrupacionProperty = RegisterProperty<string>(c => c.Agrupacion);
        public static Csla.PropertyInfo<string> NombreLegalProperty = RegisterProperty<string>(c => c.NombreLegal);
        public static Csla.PropertyInfo<string> NombreComercialProperty = RegisterProperty<string>(c => c.NombreComercial);
        public static Csla.PropertyInfo<string> DescripcionProperty = RegisterProperty<string>(c => c.Descripcion);
        protected static Csla.PropertyInfo<string> NacionalidadProperty = RegisterProperty<string>(c => c.Nacionalidad);
        protected static Csla.PropertyInfo<int> TipoOrgIdProperty = RegisterProperty<int>(c => c.TipoOrgId);
        protected static Csla.PropertyInfo<string> TipoOrgNombreProperty = RegisterProperty<string>(c => c.TipoOrgNombre);
        /// <summary>
        /// Encontrado is the only signal of whether a root fetch matched a row; callers should test
        /// it before trusting the other values.
        /// </summary>
        private static Csla.PropertyInfo<bool> EncontradoProperty = RegisterProperty<bool>(c => c.Encontrado);

        #endregion

        #region Propiedades

        /// <summary>
        /// Gets the value of the Identificacion property.
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
            get { return GetProperty(IdProperty); }
        }

        public int AgrupacionId
        {
            get { return GetProperty(AgrupacionIdProperty); }
        }
        public string Agrupacion
        {
            get { return GetProperty(AgrupacionProperty); }
        }
        public string NombreLegal
        {
            get { return GetProperty(NombreLegalProperty); }
        }
        public string NombreComercial
        {
            get { return GetProperty(NombreComercialProperty); }
        }
        public string Descripcion
        {
            get { return GetProperty(DescripcionProperty); }
        }
        public string Nacionalidad
        {
            get { return GetProperty(NacionalidadProperty); }
        }
        public int TipoOrgId
        {
            get { return GetProperty(TipoOrgIdProperty); }
        }
        public string TipoOrgNombre
        {
            get { return GetProperty(TipoOrgNombreProperty); }
        }

        public bool Encontrado
        {
            get { return GetProperty(EncontradoProperty); }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Used by parent lists: the reader must already be positioned on a row, and Encontrado
        /// stays at its default because Child_Fetch never sets it.
        /// </summary>
        internal static OrganizacionInfo GetReadOnlyChild(SafeDataReader dataReader)
        {
            OrganizacionInfo identificacionReadOnlyChild = DataPortal.FetchChild<OrganizacionInfo>(dataReader);
            return identificacionReadOnlyChild;
        }

        /// <summary>
        /// The string overload looks the organization up by its main identification and the int
        /// overload by entity id; the criteria's value type makes the data portal pick the matching
        /// DataPortal_Fetch.
        /// </summary>
        public static OrganizacionInfo GetDatosBasicos(string identificadorPrincipal)
        {
            OrganizacionInfo organizacionReadOnly = DataPortal.Fetch<OrganizacionInfo>(new SingleCriteria<OrganizacionInfo, string>(identificadorPrincipal));
            return organizacionReadOnly;
        }

        public static OrganizacionInfo GetDatosBasicos(int identificador)
        {
            OrganizacionInfo organizacionReadOnly = DataPortal.Fetch<OrganizacionInfo>(new SingleCriteria<OrganizacionInfo, int>(identificador));
            return organizacionReadOnly;
        }

        /// <summary>
        /// Loads the object from the database.
        /// </summary>
        protected void DataPortal_Fetch(SingleCriteria<OrganizacionInfo, string> criteria)
        {
            // The nested using blocks close the reader, command and connection in reverse order
            // even when a column read throws.
            using (var cn = DatabaseFactory.CreateDatabase())
            {
                using (IDbCommand cm = cn.CreateSPCommand("PKG_SGA_ORGANIZACION.PRC_OBT_ORG_IDENT_PRINC"))
                {

                    cn.AddParameterWithValue(cm, "ec_identificacion", criteria.Value);
                    // The result rows come back through this output parameter, whose name must
                    // match what the procedure declares; the int path uses sq_resultados.
                    cn.AddParameter(cm, "sq_resultado", DbType.Object, ParameterDirection.Output);
                    using (var dataReader = cn.ExecuteSafeDataReader(cm))
                    {
                        // Only the first row is read, and any further rows are ignored.
                        if (dataReader.Read())
                        {

                            SetPropiedades(dataReader);
                            // Set after the columns load, so a conversion error in SetPropiedades
                            // leaves Encontrado unset and the exception propagates to the caller.
                            LoadProperty(EncontradoProperty, true);
                        }
                        else
                            LoadProperty(EncontradoProperty, false);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the object from the database.
        /// </summary>
        protected void DataPortal_Fetch(SingleCriteria<OrganizacionInfo, int> criteria)
        {
            using (var cn = DatabaseFactory.CreateDatabase())
            {
                using (IDbCommand cm = cn.CreateSPCommand("PKG_SGA_ORGANIZACION.PRC_OBT_ORGANIZACION"))
                {

                    cn.AddParameterWithValue(cm, "en_ent_id", criteria.Value);
                    cn.AddParameter(cm, "sq_resultados", DbType.Object, ParameterDirection.Output);
                    using (var dataReader = cn.ExecuteSafeDataReader(cm))
                    {
                        if (dataReader.Read() )
                        {

                            SetPropiedades(dataReader);
                            LoadProperty(EncontradoProperty, true);
                        }
                        else
                            LoadProperty(EncontradoProperty, false);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the object from the data reader.
        /// </summary>
        private void Child_Fetch(SafeDataReader dataReader)
        {
            // Same column mapping as the root fetches, applied to the row the caller positioned.
            SetPropiedades(dataReader);
        }

        /// <summary>
        /// Maps the reader's columns to Id, NombreLegal, NombreComercial, Descripcion and TipoOrgId
        /// with LoadProperty, which writes the values directly without authorization checks or
        /// change notification.
        /// </summary>
        private void SetPropiedades(SafeDataReader sfd)
        {
            // Convert.ToInt32 accepts whatever numeric type the provider returns, so a decimal 42
            // from the column becomes int 42.
            LoadProperty(IdProperty, Convert.ToInt32(sfd.GetValue("ent_id")));
            LoadProperty(NombreLegalProperty, sfd.GetString("org_nombre_legal"));
            LoadProperty(NombreComercialProperty, sfd.GetString("org_nombre_comercial"));
            LoadProperty(DescripcionProperty, sfd.GetString("org_descripcion"));
            LoadProperty(TipoOrgIdProperty, Convert.ToInt32(sfd.GetValue("org_tipo")));
        }
        #endregion
    }
}
