/*
 * Tests sign-in and sessions against the running site through Navegador, whose Estado and
 * Ubicacion expose the status code and redirect target of the last request. They also test the
 * access rules and roles through the business objects. The tests share the "Sitio" collection,
 * since they all sign in the same administrador account and one open session blocks another.
 */
using System.Collections.Specialized;
using System.Linq;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Nucleo.BL;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// Sign-in, sessions and security: Login.aspx on the started site, and the access rules and
    /// the user's roles through the business objects.
    /// </summary>
    [Collection("Sitio")]
    public class B2_Seguridad
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so a Contenedor is built before each one.
        /// </summary>
        public B2_Seguridad()
        {
            new Contenedor();
        }

        private static string Ingresar(Navegador navegador, string contrasenia)
        {
            // The login page is fetched first, and that page goes to Post along with the typed
            // fields.
            string ingreso = navegador.Get("Login.aspx");
            return navegador.Post("Login.aspx", ingreso, new NameValueCollection
            {
                { "txtUsuario", "administrador" }, { "txtContrasenia", contrasenia }, { "btnIngresar", "Aceptar" }
            });
        }

        private static bool TieneCookie(Navegador navegador)
        {
            // .MONOAUTH is the forms authentication cookie the site issues on a successful
            // sign-in.
            return navegador.Cookies.GetCookies(new System.Uri(Sitio.Direccion(""))).Cast<System.Net.Cookie>().Any(c => c.Name == ".MONOAUTH");
        }

        [Fact]
        public void ElAdministradorIngresaAbreLasPaginasYAlSalirSuSesionTermina()
        {
            // A separate browser first closes any administrador session left open. Otherwise the
            // sign-in below would be refused with the unique-session message tested at 714.
            new Navegador().CerrarSesion();
            var navegador = new Navegador();
            Ingresar(navegador, "Syllabus.2026");
            // A successful sign-in answers with a redirect (302) and sets the cookie, and the
            // session is also recorded in the database.
            Assert.Equal(302, navegador.Estado);
            Assert.True(TieneCookie(navegador));
            Assert.True(ExisteSesionActivaCmd.Execute("SYLLABUS", "administrador"));

            Assert.Contains("Administrador Syllabus", navegador.Get("PrincipalSes.aspx"));
            Assert.Equal(200, navegador.Estado);
            navegador.Get("Edificios.aspx");
            Assert.Equal(200, navegador.Estado);
            // A browser with no cookie is redirected to the login page for the same page the
            // signed-in browser could open.
            var anonimo = new Navegador();
            anonimo.Get("Edificios.aspx");
            Assert.Equal(302, anonimo.Estado);
            Assert.Contains("/Login.aspx", anonimo.Ubicacion);

            // salir=1 signs out. After that the database session is gone, and the browser is
            // redirected even though it may still hold its cookie.
            navegador.Get("Login.aspx?salir=1");
            Assert.False(ExisteSesionActivaCmd.Execute("SYLLABUS", "administrador"));
            navegador.Get("PrincipalSes.aspx");
            Assert.Equal(302, navegador.Estado);
        }

        [Fact]
        public void SinCookieOSinSesionWebLasPaginasLlevanAlIngreso()
        {
            var anonimo = new Navegador();
            foreach (string pagina in new[] { "Personas.aspx", "Reglas.aspx" })
            {
                anonimo.Get(pagina);
                Assert.Equal(302, anonimo.Estado);
                Assert.Contains("/Login.aspx", anonimo.Ubicacion);
            }

            // A valid forms cookie without the web session it was issued with.
            var navegador = new Navegador();
            navegador.IniciarSesion();
            var sinSesion = new Navegador();
            // Only the forms cookie is copied, so the new browser has no web session cookie to
            // send with it.
            sinSesion.Cookies.Add(navegador.Cookies.GetCookies(new System.Uri(Sitio.Direccion("")))[".MONOAUTH"]);
            sinSesion.Get("PrincipalSes.aspx");
            Assert.Equal(302, sinSesion.Estado);
            Assert.Contains("/Login.aspx", sinSesion.Ubicacion);
        }

        [Fact]
        public void UnRechazoMuestraSuMensajeYNoEmiteLaCookie()
        {
            var navegador = new Navegador();
            // A wrong password shows the rejection message and sets no cookie.
            string rechazo = Ingresar(navegador, "otra");
            Assert.Contains("Nombre usuario contraseña incorrectos", rechazo);
            // The page shown again keeps the theme's style sheet.
            Assert.Contains("<link rel=\"stylesheet\"", rechazo);
            Assert.False(TieneCookie(navegador));

            // Another browser signs in first, so this second sign-in for the same user must show
            // the unique-session error and still set no cookie.
            new Navegador().IniciarSesion();
            Assert.Contains(new UniqueSessionAccessException().Message, Ingresar(navegador, "Syllabus.2026"));
            Assert.False(TieneCookie(navegador));
        }

        [Fact]
        public void LaCuentaSinSistemaActivoNoIngresaYElUsuarioTraeSusRoles()
        {
            var regla = new CuentaInactivaAccessRule();
            // The account is active for SYLLABUS, so CheckRule returns; for the system "OTRO" it
            // must throw.
            regla.CheckRule("SYLLABUS", "administrador");
            Assert.Throws<CuentaUsuarioInactivaAccessException>(() => regla.CheckRule("OTRO", "administrador"));

            UsuarioInfo usuario = UsuarioInfo.GetUsuario("administrador");
            // Both the user object and the role provider must report ADMIN and ESTUDIANTE. Sorting
            // makes the comparison independent of order.
            Assert.Equal(new[] { "ADMIN", "ESTUDIANTE" }, usuario.Roles.Select(r => r.Codigo).OrderBy(c => c));
            Assert.Equal(new[] { "ADMIN", "ESTUDIANTE" }, new SyRoleProvider().GetRolesForUser("administrador").OrderBy(c => c));
            // An unknown user gives null rather than an exception.
            Assert.Null(UsuarioInfo.GetUsuario("nadie"));
            Assert.True(IsActiveAccountCmd.Execute("administrador"));
            Assert.False(UserBlockedCmd.Execute("SYLLABUS", "administrador"));
            Assert.True(IsWorkingTimeAllowedCmd.Execute("administrador", usuario.Roles.Single(r => r.Codigo == "ADMIN").RolId));
        }
    }
}
