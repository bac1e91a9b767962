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

        private static string Item(string catalogo, string codigo)
        {
            return Convert.ToString(Consultar("SELECT itc_id FROM tadm_item_catalogo JOIN tadm_catalogo ON cat_id = itc_cat_id "
                + "WHERE cat_codigo || '.' || itc_codigo = @p", catalogo + "." + codigo));
        }

        [Fact]
        public void UnaCedulaMalaSeMarcaYLaFichaGuardaUnaPersonaConSuDireccionTelefonoYCorreo()
        {
            var navegador = new Navegador();
            navegador.IniciarSesion();
            string pagina = navegador.Get("Personas.aspx");

            JObject chequeo = JObject.Parse(navegador.Post("Personas.aspx", pagina, new NameValueCollection
            {
                { "__ExtNetEvent", "fpePersona_pnlFichaBasica_txfCedula:Valid" },
                { "Id", "" }, { "Identificacion", "1710034064" }, { "TipoIdentificacion", Item("IDENTPRINC", "CED") }
            }));
            Assert.Contains("fpePersona_pnlFichaBasica_txfCedula.markInvalid(\"Identificación inválida.\")", (string)chequeo["script"]);

            string cedula = B4_Personas.CedulaNueva();
            var nombres = new NameValueCollection
            {
                { "PrimerNombre", "Lucía" }, { "SegundoNombre", "Inés" }, { "ApellidoPaterno", "Cevallos" }, { "ApellidoMaterno", "Paz" }
            };
            var previo = new NameValueCollection(nombres) { { "__ExtNetEvent", "fpePersona_btnPreAceptar:Click" } };
            Assert.Contains("fpePersona.successpre(", (string)JObject.Parse(navegador.Post("Personas.aspx", pagina, previo))["script"]);

            var ficha = new NameValueCollection(nombres)
            {
                { "__ExtNetEvent", "fpePersona_btnAceptar:Click" },
                { "TipoIdentificacion", Item("IDENTPRINC", "CED") }, { "Identificacion", cedula },
                { "Nacionalidad", Item("NACIONALID", "ECUATORIANA") }, { "Genero", Item("GENERO", "F") },
                { "TipoSangre", Item("TIPOSANGRE", "OPOS") }, { "Discapacidad", Item("DISCAPAC", "NINGUNA") },
                { "NumeroCarnet", "" }, { "PorcentajeDiscapacidad", "0" }, { "FechaNacimiento", "\"2001-07-21T00:00:00\"" },
                { "Direcciones", new JArray(new JObject
                    {
                        { "Tipo", Item("TIPODIRECC", "DOMICILIO") }, { "PaisId", Item("PAISES", "ECU") },
                        { "ProvinciaId", Item("PROVINCIA", "PICHINCHA") }, { "CantonId", Item("CANTON", "QUITO") },
                        { "ParroquiaId", Item("PARROQUIA", "INAQUITO") }, { "ZonaResidenciaId", Item("ZONARESIDE", "URBANA") },
                        { "Barrio", "BELLAVISTA" }, { "CallePrincipal", "AV. ELOY ALFARO" }, { "NumeroCasa", "N32-150" },
                        { "Referencia", "EDIFICIO AZUL" }
                    }).ToString() },
                { "Telefonos", new JArray(new JObject
                    {
                        { "Tipo", Item("TIPOTELEFO", "CELULAR") }, { "Operadora", Item("OPERADORAS", "CLARO") },
                        { "CodigoPais", "593" }, { "CodigoArea", "9" }, { "Numero", "98765432" }
                    }).ToString() },
                { "Correos", new JArray(new JObject { { "CorreoElectronico", "lucia.cevallos@correo.ec" } }).ToString() }
            };
            JObject guardado = JObject.Parse(navegador.Post("Personas.aspx", pagina, ficha));
            Assert.True((bool)guardado["success"], (string)guardado["errorMessage"]);

            object id = Consultar("SELECT ent_id FROM tsga_persona WHERE ent_identificacion = @p", cedula);
            Assert.Contains("\"" + id + "\"", (string)guardado["script"]);
            Assert.Equal("1/1/1/1", Consultar("SELECT count(DISTINCT per.ent_id) || '/' || count(DISTINCT dir_id) || '/' "
                + "|| count(DISTINCT tel_id) || '/' || count(DISTINCT cel_id) FROM tsga_persona per "
                + "JOIN tsga_direccion ON dir_ent_id = per.ent_id JOIN tsga_telefono ON tel_ent_id = per.ent_id "
                + "JOIN tsga_correo_electronico ON cel_ent_id = per.ent_id WHERE per.ent_identificacion = @p", cedula));
        }
    }
}
