// Stand-in for the directory (LDAP) sign-in service that checked the passwords: the accounts and
// passwords are the lines "usuario:contraseña" of a text file (lines starting with # are comments),
// named by the setting Syllabus.Seguridad.ArchivoUsuarios, relative to the application's folder.
using System;
using System.Configuration;
using System.IO;
using Nortebex.Syllabus.Framework.Core;

namespace Nortebex.Syllabus.Autenticacion
{
    /// <summary>
    /// Autentica contra el archivo de usuarios: el nombre de usuario se compara exacto y la
    /// contraseña también.
    /// </summary>
    public class AutenticacionArchivo : IAuthentication
    {
        public const string CLAVE_ARCHIVO = "Syllabus.Seguridad.ArchivoUsuarios";

        public bool Authenticate(string username, string password)
        {
            if (string.IsNullOrEmpty(username) || password == null)
            {
                return false;
            }
            foreach (string linea in File.ReadAllLines(RutaArchivo()))
            {
                if (linea.StartsWith("#"))
                {
                    continue;
                }
                int separador = linea.IndexOf(':');
                if (separador > 0 && linea.Substring(0, separador) == username)
                {
                    return linea.Substring(separador + 1) == password;
                }
            }
            return false;
        }

        /// <summary>
        /// El nombre de usuario se compara distinguiendo mayúsculas.
        /// </summary>
        public bool IsCompareStrictUserName()
        {
            return true;
        }

        private static string RutaArchivo()
        {
            string ruta = ConfigurationManager.AppSettings[CLAVE_ARCHIVO];
            if (string.IsNullOrEmpty(ruta))
            {
                throw new ConfigurationErrorsException("Falta el parámetro " + CLAVE_ARCHIVO);
            }
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ruta);
        }
    }
}
