/*
 * Posts the person record's events on Personas.aspx and checks the results both in the answers and
 * directly in the PostgreSQL database. Consultar runs one scalar query with a single parameter
 * named p. Item uses it to turn a catalogue code and an item code into the item's id, so the
 * posted ids follow the seeded data. The test checks a bad cédula and the pre-accept step, then
 * saves two new people, each with two addresses, two phones and two e-mails, and reads back what
 * was stored.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using Newtonsoft.Json.Linq;
using Npgsql;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// The person record of Personas.aspx: its cédula check and its save, posted as the browser
    /// client sends their direct events.
    /// </summary>
    [Collection("Sitio")]
    public class W3_FichaPersona
    {
        /// <summary>
        /// Opens a connection from the Syllabus connection string on each call. It returns the
        /// first column of the first row, or null when the query returns no row.
        /// </summary>
        internal static object Consultar(string sql, string parametro)
        {
            using (var conexion = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["Syllabus"].ConnectionString))
            using (var comando = new NpgsqlCommand(sql, conexion))
            {
                comando.Parameters.AddWithValue("p", parametro);
                conexion.Open();
                return comando.ExecuteScalar();
            }
        }

        /// <summary>
        /// Matches on the catalogue code and the item code joined by a dot, for example PAISES.ECU.
        /// An unmatched pair gives an empty string, since Convert.ToString turns null into one.
        /// </summary>
        private static string Item(string catalogo, string codigo)
        {
            return Convert.ToString(Consultar("SELECT itc_id FROM tadm_item_catalogo JOIN tadm_catalogo ON cat_id = itc_cat_id "
                + "WHERE cat_codigo || '.' || itc_codigo = @p", catalogo + "." + codigo));
        }

        [Fact]
        public void UnaCedulaMalaSeMarcaYLaFichaGuardaPersonasConSusDireccionesTelefonosYCorreos()
        {
            var navegador = new Navegador();
            navegador.IniciarSesion();
            string pagina = navegador.Get("Personas.aspx");

            JObject chequeo = JObject.Parse(navegador.Post("Personas.aspx", pagina, new NameValueCollection
            {
                { "__ExtNetEvent", "fpePersona_pnlFichaBasica_txfCedula:Valid" },
                { "Id", "" }, { "Identificacion", "1710034064" }, { "TipoIdentificacion", Item("IDENTPRINC", "CED") }
            }));
            // The check answers with a script that marks the field invalid with this message.
            Assert.Contains("fpePersona_pnlFichaBasica_txfCedula.markInvalid(\"Identificación inválida.\")", (string)chequeo["script"]);

            var nombres = new NameValueCollection
            {
                { "PrimerNombre", "Lucía" }, { "SegundoNombre", "Inés" }, { "ApellidoPaterno", "Cevallos" }, { "ApellidoMaterno", "Paz" }
            };
            var previo = new NameValueCollection(nombres) { { "__ExtNetEvent", "fpePersona_btnPreAceptar:Click" } };
            Assert.Contains("fpePersona.successpre(", (string)JObject.Parse(navegador.Post("Personas.aspx", pagina, previo))["script"]);

            // The rows as the grids make them: new addresses with the grid's temporary ids (-1, -2),
            // new phones and e-mails with the field default Id 0, the e-mails with no type.
            var direccion = new JObject
            {
                { "Id", -1 }, { "Tipo", Item("TIPODIRECC", "DOMICILIO") }, { "PaisId", Item("PAISES", "ECU") },
                { "ProvinciaId", Item("PROVINCIA", "PICHINCHA") }, { "CantonId", Item("CANTON", "QUITO") },
                { "ParroquiaId", Item("PARROQUIA", "INAQUITO") }, { "ZonaResidenciaId", Item("ZONARESIDE", "URBANA") },
                { "Barrio", "BELLAVISTA" }, { "CallePrincipal", "AV. ELOY ALFARO" }, { "NumeroCasa", "N32-150" },
                { "Referencia", "EDIFICIO AZUL" }
            };
            // The second address copies the first, with its own temporary id and Barrio.
            var trabajo = (JObject)direccion.DeepClone();
            trabajo["Id"] = -2;
            trabajo["Barrio"] = "LA FLORESTA";
            var telefono = new JObject
            {
                { "Id", 0 }, { "Tipo", Item("TIPOTELEFO", "CELULAR") }, { "Operadora", Item("OPERADORAS", "CLARO") },
                { "CodigoPais", "593" }, { "CodigoArea", "9" }, { "Numero", "98765432" }, { "Extension", "" }
            };
            var otro = (JObject)telefono.DeepClone();
            otro["Numero"] = "91234567";
            // Both e-mails are sent with no type, and the read-back below expects them stored as
            // PRINCIPAL and CALTERNO in id order.
            var correos = new JArray(new JObject { { "Id", 0 }, { "CorreoElectronico", "lucia.cevallos@correo.ec" }, { "CorreoTipo", null } },
                new JObject { { "Id", 0 }, { "CorreoElectronico", "lucia.paz@correo.ec" }, { "CorreoTipo", null } });

            // Two people, each after a load of the page: each load starts a new record.
            for (int vez = 0; vez < 2; vez++)
            {
                // Reloads the page before each save and takes a new cédula each time.
                pagina = navegador.Get("Personas.aspx");
                string cedula = B4_Personas.CedulaNueva();
                var ficha = new NameValueCollection(nombres)
                {
                    { "__ExtNetEvent", "fpePersona_btnAceptar:Click" },
                    { "TipoIdentificacion", Item("IDENTPRINC", "CED") }, { "Identificacion", cedula },
                    { "Nacionalidad", Item("NACIONALID", "ECUATORIANA") }, { "Genero", Item("GENERO", "F") },
                    { "TipoSangre", Item("TIPOSANGRE", "OPOS") }, { "Discapacidad", Item("DISCAPAC", "NINGUNA") },
                    { "NumeroCarnet", "" }, { "PorcentajeDiscapacidad", "0" }, { "FechaNacimiento", "\"2001-07-21T00:00:00\"" },
                    { "Direcciones", new JArray(direccion, trabajo).ToString() }, { "Telefonos", new JArray(telefono, otro).ToString() },
                    { "Correos", correos.ToString() }
                };
                // On failure the assertion shows the server's errorMessage.
                JObject guardado = JObject.Parse(navegador.Post("Personas.aspx", pagina, ficha));
                Assert.True((bool)guardado["success"], (string)guardado["errorMessage"]);

                object id = Consultar("SELECT ent_id FROM tsga_persona WHERE ent_identificacion = @p", cedula);
                // The script of the save carries the new person's id in quotes.
                Assert.Contains("\"" + id + "\"", (string)guardado["script"]);
                // Each string_agg joins one kind of row in id order, giving addresses, phones and
                // e-mails separated by slashes. If a kind has no rows, its string_agg is null and
                // the || makes the whole value null.
                Assert.Equal("BELLAVISTA,LA FLORESTA/98765432,91234567/lucia.cevallos@correo.ec PRINCIPAL,lucia.paz@correo.ec CALTERNO",
                    Consultar("SELECT (SELECT string_agg(dir_barrio, ',' ORDER BY dir_id) FROM tsga_direccion WHERE dir_ent_id = ent_id) || '/' "
                    + "|| (SELECT string_agg(tel_numero_usuario, ',' ORDER BY tel_id) FROM tsga_telefono WHERE tel_ent_id = ent_id) || '/' "
                    + "|| (SELECT string_agg(cel_mail || ' ' || itc_codigo, ',' ORDER BY cel_id) FROM tsga_correo_electronico "
                    + "JOIN tadm_item_catalogo ON itc_id = cel_tipo WHERE cel_ent_id = ent_id) FROM tsga_persona WHERE ent_identificacion = @p", cedula));
            }
        }
    }
}
