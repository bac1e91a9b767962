/*
 * Creates a training axis with a code derived from ticks, then checks its version after a rename,
 * the rule against a duplicate code, a paged search by code, the usage command before and after a
 * seeded educational component is pointed at an axis through SQL, and finally deletes the unused
 * axis.
 */
using System;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.Recursos.BL;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// Training axes, through the business objects down to the database.
    /// </summary>
    [Collection("Programa")]
    public class B7_EjesFormacion
    {
        private static EjeFormacion NuevoEje(string codigo)
        {
            var eje = EjeFormacion.NewEjeFormacion();
            eje.Codigo = codigo;
            eje.Nombre = "EJE " + codigo;
            eje.Descripcion = "Eje de formación de prueba";
            return eje;
        }

        [Fact]
        public void UnEjeSeCreaRenombraListaYElimina()
        {
            // The modulo keeps at most 8 digits after "EJE".
            string codigo = "EJE" + DateTime.Now.Ticks % 100000000;
            EjeFormacion eje = NuevoEje(codigo).Save();

            EjeFormacion leido = EjeFormacion.GetEjeFormacion(eje.Id);
            Assert.Equal(1, leido.VersionRegistro);
            leido.Nombre = "EJE RENOMBRADO";
            leido.Save();
            Assert.Equal(2, EjeFormacion.GetEjeFormacion(eje.Id).VersionRegistro);

            // A second new axis with the same code breaks CodigoExiste before any save.
            Assert.Contains(Mensajes.CodigoExiste, NuevoEje(codigo).BrokenRulesCollection);

            EjeFormacion usado = NuevoEje(codigo + "B").Save();
            var criterio = EjeFormacionCriteria.NewEjeFormacionCriteria();
            criterio.Codigo = codigo;
            // Searching by the code matches both axes, because the second code only adds "B". A
            // page size of 1 therefore returns a single row while the total is 2.
            EjeFormacionList pagina = EjeFormacionList.GetEjeFormacionList(criterio, 0, 1);
            Assert.Equal(2, pagina.TotalResultSetCount);
            Assert.Equal("EJE RENOMBRADO", Assert.Single(pagina).Nombre);
            Assert.False(EjeFormacionCmd.Execute(eje.Id));
            // Links seeded component COE003 to the second axis, after which the command reports
            // that axis as used.
            W3_FichaPersona.Consultar("UPDATE tsga_componente_educativo SET coe_eje_formacion = @p::integer WHERE coe_codigo = 'COE003'", usado.Id.ToString());
            Assert.True(EjeFormacionCmd.Execute(usado.Id));

            // The unused axis is deleted, and the linked one stays in place.
            EjeFormacion.DeleteEjeFormacion(eje.Id);
            Assert.Null(EjeFormacion.GetEjeFormacion(eje.Id));
        }
    }
}
