/*
 * ASP.NET role provider backed by stored procedures in the database configured as
 * SyllabusSecurity. Each of the three query methods opens a database and calls a procedure with an
 * output parameter named sq_resultados. It then copies one string column per row into an array,
 * and IsUserInRole builds on GetRolesForUser. ApplicationName is fixed to Syllabus, and every call
 * goes to the database with nothing cached.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web.Security;
    using Framework;
    using Framework.Dal;

    public class SyRoleProvider : RoleProvider
    {
        public override bool IsUserInRole(string username, string roleName)
        {
            // Fetches the user's full role list on every call, then compares each code with
            // roleName using string.Equals, which is ordinal and case-sensitive.
            var rules = GetRolesForUser(username);                
            return rules.Any(role => role.Equals(roleName));
        }

        public override string[] GetRolesForUser(string username)
        {
            List<string> roleRules = new List<string>();

            // The nested using blocks dispose the reader, the command and the database in reverse
            // order, even if a read throws.
            using (var database = DatabaseFactory.CreateDatabase("SyllabusSecurity"))
            {
                using (IDbCommand dbCommand = database.CreateSPCommand("PKG_SEG_USUARIO_ROL.PRC_OBT_LIST_USR_ROL"))
                {
                    database.AddParameterWithValue(dbCommand, "ec_login", username);
                    // The procedure's rows come back through this Object-typed output parameter
                    // rather than as a return value.
                    database.AddParameter(dbCommand, "sq_resultados", DbType.Object, ParameterDirection.Output);

                    using (var reader = database.ExecuteSafeDataReader(dbCommand))
                    {
                        while (reader.Read())
                        {
                            // Each row adds its rol_codigo; a user with no rows gets an empty
                            // array, never null.
                            roleRules.Add(reader.GetString("rol_codigo"));
                        }
                    }
                }
            }

            return roleRules.ToArray();
        }

        public override string[] GetUsersInRole(string roleName)
        {
            List<string> roleRules = new List<string>();

            using (var database = DatabaseFactory.CreateDatabase("SyllabusSecurity"))
            {
                using (IDbCommand dbCommand = database.CreateSPCommand("PKG_SEG_USUARIO_ROL.PRC_OBT_LIST_ROL_USR"))
                {
                    database.AddParameterWithValue(dbCommand, "ec_codigo", roleName);
                    database.AddParameter(dbCommand, "sq_resultados", DbType.Object, ParameterDirection.Output);

                    using (var reader = database.ExecuteSafeDataReader(dbCommand))
                    {
                        while (reader.Read())
                        {
                            // Collects the cta_login of each row, so the array holds the logins
                            // linked to the role code.
                            roleRules.Add(reader.GetString("cta_login"));
                        }
                    }
                }
            }

            return roleRules.ToArray();
        }

        public override string[] GetAllRoles()
        {
            List<string> roleRules = new List<string>();

            using (var database = DatabaseFactory.CreateDatabase("SyllabusSecurity"))
            {
                // This procedure takes no input, only the output results parameter.
                using (IDbCommand dbCommand = database.CreateSPCommand("PKG_SEG_ROL.PRC_LIST_ROLES"))
                {
                    database.AddParameter(dbCommand, "sq_resultados", DbType.Object, ParameterDirection.Output);

                    using (var reader = database.ExecuteSafeDataReader(dbCommand))
                    {
                        while (reader.Read())
                        {
                            roleRules.Add(reader.GetString("rol_codigo"));
                        }
                    }
                }
            }

            return roleRules.ToArray();
        }


        public override string ApplicationName
        {
            get { return "Syllabus"; }
            // The setter discards the value, so the name always reads as Syllabus.
            set { }
        }

        public override void CreateRole(string roleName)
        {
            throw new NotImplementedException();
        }

        public override bool DeleteRole(string roleName, bool throwOnPopulatedRole)
        {
            throw new NotImplementedException();
        }

        public override bool RoleExists(string roleName)
        {
            throw new NotImplementedException();
        }

        public override void AddUsersToRoles(string[] usernames, string[] roleNames)
        {
            throw new NotImplementedException();
        }

        public override void RemoveUsersFromRoles(string[] usernames, string[] roleNames)
        {
            throw new NotImplementedException();
        }

        public override string[] FindUsersInRole(string roleName, string usernameToMatch)
        {
            throw new NotImplementedException();
        }
    }
}
