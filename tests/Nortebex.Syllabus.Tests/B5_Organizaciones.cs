/*
 * Tests support organizations against the seeded database. NuevaOrganizacion builds an unsaved
 * organization with one type, one contact, one address carrying one phone, and one direct phone.
 * The first test saves it, reloads it, checks every child, confirms a second one with the same
 * code is invalid, and deletes it. The second test shows that the seeded organization UCE, which
 * is in use, cannot be deleted and stays in the database.
 */
using System;
using System.Linq;
using Csla;
using Nortebex.Syllabus.Framework.Exceptions;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.Nucleo.BL;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// Support organizations with their types, contacts, addresses and phones, through the business
    /// objects down to the seeded database that scripts/test starts.
    /// </summary>
    [Collection("Programa")]
    public class B5_Organizaciones
    {
        /// <summary>
        /// The code also fills the principal identification, so organizations from different runs
        /// differ in both fields.
        /// </summary>
        private static OrganizacionApoyo NuevaOrganizacion(string codigo)
        {
            OrganizacionApoyo organizacion = OrganizacionApoyo.New();
            organizacion.OrganizacionCodigo = codigo;
            organizacion.OrganizacionNombre = "INSTITUTO " + codigo;
            organizacion.NombreComercial = "INSTITUTO " + codigo;
            organizacion.Descripcion = "Instituto de apoyo";
            organizacion.TipoIdentificacionPrincipalId = B4_Personas.Item("PAS", "IDENTPRINC");
            organizacion.IdentificacionPrincipal = codigo;
            organizacion.NacionalidadId = B4_Personas.Item("ECUATORIANA", "NACIONALID");

            OrganizacionApoyoTipo tipo = OrganizacionApoyoTipo.New();
            tipo.TipoOrganizacionId = B4_Personas.Item("EDUCATIVA", "TIPOORG");
            tipo.ClasificacionId = B4_Personas.Item("COLEGIO", "TIPOORG");
            organizacion.Tipos.Add(tipo);

            OrganizacionApoyoContacto contacto = OrganizacionApoyoContacto.New();
            // The contact must be a person already seeded with this identification number.
            contacto.PersonaId = PersonaInfo.Get("1712345675").Id;
            contacto.Cargo = "RECTORA";
            organizacion.Contactos.Add(contacto);

            OrganizacionApoyoDireccion direccion = OrganizacionApoyoDireccion.New();
            direccion.TipoDireccionId = B4_Personas.Item("TRABAJO", "TIPODIRECC");
            direccion.CallePrincipal = "AV. PATRIA";
            direccion.Numero = "E4-41";
            direccion.CalleTransversal = "AMAZONAS";
            direccion.Referencia = "FRENTE AL PARQUE EL EJIDO";
            OrganizacionApoyoDireccionTelefono telefonoDireccion = OrganizacionApoyoDireccionTelefono.New();
            telefonoDireccion.Operadora = B4_Personas.Item("CNT", "OPERADORAS");
            telefonoDireccion.CodigoPais = 593;
            telefonoDireccion.CodigoLocal = "2";
            telefonoDireccion.Numero = 2223344;
            telefonoDireccion.TelefonoTipo = B4_Personas.Item("CONVENCIONAL", "TIPOTELEFO");
            direccion.Telefonos.Add(telefonoDireccion);
            organizacion.Direcciones.Add(direccion);

            OrganizacionApoyoTelefono telefono = OrganizacionApoyoTelefono.New();
            telefono.Operadora = B4_Personas.Item("CLARO", "OPERADORAS");
            telefono.CodigoPais = 593;
            telefono.CodigoLocal = "9";
            telefono.Numero = 99112233;
            telefono.TelefonoTipo = B4_Personas.Item("CELULAR", "TIPOTELEFO");
            organizacion.Telefonos.Add(telefono);
            return organizacion;
        }

        [Fact]
        public void UnaOrganizacionSeGuardaConTipoContactoDireccionYTelefonosSeLeeYSeElimina()
        {
            // Ticks % 1000000 keeps up to six digits, so each run usually uses a new code.
            string codigo = "ORG" + DateTime.Now.Ticks % 1000000;
            OrganizacionApoyo organizacion = NuevaOrganizacion(codigo);
            // The broken rules are the assertion message, so a failing rule is shown by name.
            Assert.True(organizacion.IsValid, organizacion.BrokenRulesCollection.ToString());
            // Save returns the stored copy. Keeping it gives organizacion the Id used to read it
            // back.
            organizacion = organizacion.Save();

            OrganizacionApoyo leida = OrganizacionApoyo.Get(organizacion.Id);
            Assert.Equal(codigo, leida.OrganizacionCodigo);
            // Each child collection must hold exactly one row, and each is checked through a value
            // set in NuevaOrganizacion.
            Assert.Equal(B4_Personas.Item("EDUCATIVA", "TIPOORG"), Assert.Single(leida.Tipos).TipoOrganizacionId);
            Assert.Equal("RECTORA", Assert.Single(leida.Contactos).Cargo);
            OrganizacionApoyoDireccion direccion = Assert.Single(leida.Direcciones);
            Assert.Equal("AV. PATRIA", direccion.CallePrincipal);
            Assert.Equal(2223344, Assert.Single(direccion.Telefonos).Numero);
            Assert.Equal(99112233, Assert.Single(leida.Telefonos).Numero);

            // Once the first organization is saved, a new one with the same code must fail
            // validation before any save is tried.
            Assert.False(NuevaOrganizacion(codigo).IsValid);

            Assert.False(leida.EstaUtilizado());
            // Delete only marks the object. The Save that follows removes it, and then Get is
            // expected to return null.
            leida.Delete();
            leida.Save();
            Assert.Null(OrganizacionApoyo.Get(organizacion.Id));
        }

        [Fact]
        public void UnaOrganizacionEnUsoNoSeElimina()
        {
            var criterio = OrganizacionApoyoCriteria.New();
            criterio.OrganizacionCodigo = "UCE";
            // Single requires the code UCE to match exactly one organization on the first page of
            // 10.
            int id = Assert.Single(OrganizacionApoyoList.Get(criterio, 0, 10)).Id;
            OrganizacionApoyo enUso = OrganizacionApoyo.Get(id);
            Assert.True(enUso.EstaUtilizado());

            enUso.Delete();
            // CSLA's data portal wraps the exception raised while saving. Its BusinessException
            // must be an EliminacionException.
            Assert.IsType<EliminacionException>(Assert.Throws<DataPortalException>(() => enUso.Save()).BusinessException);
            // The refused delete must leave the organization readable.
            Assert.NotNull(OrganizacionApoyo.Get(id));
        }
    }
}
