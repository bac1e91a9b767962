/*
 * Tests catalogue lookups, hierarchies and catalogue maintenance. The first test finds every
 * lookup class by reflection, calls a matching static factory on each, and gathers every failure
 * before asserting, so one run reports every broken lookup rather than just the first. The cache
 * test loads two lookups in both orders from a flushed cache. The remaining tests check canton
 * hierarchy, the item commands, and a create, read and delete cycle of a catalogue with a
 * duplicate item code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CommonServiceLocator;
using Nortebex.Syllabus.Infrastructure.Caching;
using Nortebex.Syllabus.Nucleo.BL;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// Catalogue lookups, hierarchies and catalogue maintenance, through the business objects down
    /// to the seeded database that scripts/test starts.
    /// </summary>
    [Collection("Programa")]
    public class B1_Catalogos
    {
        /// <summary>
        /// Arguments of the lookups whose factories all take one: the parent place, the area, the
        /// catalogue code. UsuarioLookup is left out: both of its fetches are empty by design.
        /// </summary>
        private static readonly Dictionary<string, Func<object[]>> Argumentos = new Dictionary<string, Func<object[]>>
        {
            { "CatalogoLookup", () => new object[] { "GENERO" } },
            { "ProvinciaLookup", () => new object[] { B4_Personas.Item("ECU", "PAISES") } },
            { "CantonLookup", () => new object[] { B4_Personas.Item("PICHINCHA", "PROVINCIA") } },
            { "CiudadLookup", () => new object[] { B4_Personas.Item("QUITO", "CANTON") } },
            { "ParroquiaLookup", () => new object[] { B4_Personas.Item("QUITO", "CANTON") } },
            { "ProgramaAcademicoAreaFormacionLookup", () => new object[] { B4_Personas.Item("TECNICA", "AREA") } },
            { "ProgramaAcademicoUnidadAcademicaLookup", () => new object[] { UnidadAcademicaLookup.GetNameValueList().First().Id } },
            { "ProgramaAcademicoOfertadoEntPacLookup", () => new object[] { ProgramaAcademicoCriteria.NewProgramaAcademicoCriteria() } }
        };

        [Fact]
        public void CadaLookupDelProgramaDevuelveSusItems()
        {
            // CodeBase is a file URI. Uri.LocalPath turns it into a path, and the folder of the
            // test assembly is searched for the program's assemblies.
            string carpeta = Path.GetDirectoryName(new Uri(typeof(B1_Catalogos).Assembly.CodeBase).LocalPath);
            // Only concrete, non-generic classes whose names end in Lookup and that implement
            // IList qualify. A generic type could not be invoked without type arguments.
            var lookups = Directory.GetFiles(carpeta, "Nortebex.Syllabus.*.dll")
                .SelectMany(archivo => Assembly.LoadFrom(archivo).GetTypes())
                .Where(t => t.IsClass && !t.IsAbstract && !t.IsGenericType && t.Name.EndsWith("Lookup")
                            && t.Name != "UsuarioLookup" && typeof(IList).IsAssignableFrom(t))
                .ToList();
            // A floor of more than 90 makes the test fail if discovery finds far fewer lookups
            // than expected, instead of passing over a near-empty set.
            Assert.True(lookups.Count > 90, lookups.Count + " lookups");

            var fallos = new List<string>();
            foreach (Type lookup in lookups)
            {
                try
                {
                    // The argument factories run here, inside the try, so an item that cannot be
                    // resolved is recorded against that lookup. Lookups with no entry get no
                    // arguments and need a parameterless factory.
                    object[] argumentos = Argumentos.ContainsKey(lookup.Name) ? Argumentos[lookup.Name]() : new object[0];
                    // The factory must be public and static, return the lookup's own type, take as
                    // many parameters as there are arguments, and accept each argument by type.
                    // With no arguments Zip is empty and All is true. If nothing matches, First
                    // throws, and that failure is recorded.
                    MethodInfo fabrica = lookup.GetMethods(BindingFlags.Public | BindingFlags.Static)
                        .First(m => m.ReturnType == lookup && m.GetParameters().Length == argumentos.Length
                                    && m.GetParameters().Zip(argumentos, (p, a) => p.ParameterType.IsInstanceOfType(a)).All(x => x));
                    // Exceptions thrown inside the factory reach this code wrapped by Invoke,
                    // which is why InnerException is unwrapped below.
                    var items = (IList)fabrica.Invoke(null, argumentos);
                    if (items.Count == 0)
                    {
                        fallos.Add(lookup.Name + ": vacío");
                    }
                }
                catch (Exception ex)
                {
                    // GetBaseException goes to the innermost cause, and only its first line is
                    // kept. A multi-line database error therefore adds a single line to the
                    // report.
                    fallos.Add(lookup.Name + ": " + (ex.InnerException ?? ex).GetBaseException().Message.Split('\n')[0]);
                }
            }
            // Every failure is listed, one per line, in the assertion message.
            Assert.True(fallos.Count == 0, string.Join(Environment.NewLine, fallos));
        }

        [Fact]
        public void DosLookupsDeUnCatalogoNoCompartenLaCache()
        {
            var cache = ServiceLocator.Current.GetInstance<ICacheManager>();
            // Round 0 loads CarreraColegioLookup first and round 1 loads TipoEspecialidadLookup
            // first. If both read one cached list, the one loaded second would match the first,
            // and one of the asserts below would fail.
            for (int orden = 0; orden < 2; orden++)
            {
                // The "Catalogos" region is flushed so each round starts with nothing cached.
                cache.Flush("Catalogos");
                TipoEspecialidadLookup sinNoDefinido = null;
                if (orden == 1)
                {
                    sinNoDefinido = TipoEspecialidadLookup.GetTipoEspecialidadLookup();
                }
                CarreraColegioLookup conNoDefinido = CarreraColegioLookup.GetNameValueList();
                sinNoDefinido = sinNoDefinido ?? TipoEspecialidadLookup.GetTipoEspecialidadLookup();

                Assert.Contains(conNoDefinido, i => i.Codigo == "ND");
                Assert.DoesNotContain(sinNoDefinido, i => i.Codigo == "ND");
                // The two lists must differ by exactly the "ND" item.
                Assert.Equal(conNoDefinido.Count - 1, sinNoDefinido.Count);
            }
        }

        [Fact]
        public void LosCantonesDeUnaProvinciaSonSusHijos()
        {
            var cantones = CantonLookup.GetNameValueList(B4_Personas.Item("PICHINCHA", "PROVINCIA"));
            // Sorting by value makes the check independent of the order the database returns rows
            // in.
            Assert.Equal(new[] { "Quito", "Rumiñahui" }, cantones.Select(c => c.Value).OrderBy(v => v));

            var jerarquia = SyLookupJerarquicoList.GetSyLookupJerarquico("CANTON");
            // Reads the hierarchy by its child catalogue code; Cuenca is expected to have Azuay as
            // its parent.
            Assert.Equal("Azuay", jerarquia.Single(c => c.Nombre == "Cuenca").PadreNombre);
        }

        [Fact]
        public void LosComandosDeItemsLeenElMismoItem()
        {
            int id = GetIdItemCmd.Execute("CALTERNO", "TIPOCORREO");
            // The command and the lookup must resolve the same code to the same id. The reverse
            // commands then read code and name back from that id.
            Assert.Equal(TipoCorreoLookup.GetTipoCorreoLookup().ObtenerItemId("CALTERNO"), id);

            var item = GetItemCodigoCmd.Execute(id);
            Assert.Equal("CALTERNO", item.Codigo);
            Assert.Equal("Alterno", item.Nombre);
            Assert.Equal("Alterno", GetNombreItemCmd.Execute(id));
        }

        [Fact]
        public void UnCatalogoSeCreaConSusItemsRechazaUnCodigoRepetidoYSeElimina()
        {
            // Ticks % 100000000 keeps up to eight digits, so each run usually gets a new catalogue
            // code.
            string codigo = "PRUEBA" + DateTime.Now.Ticks % 100000000;
            var catalogo = Catalogo.NewCatalogo();
            catalogo.Codigo = codigo;
            catalogo.Nombre = "Catálogo " + codigo;
            catalogo.Descripcion = "Catálogo de prueba";
            catalogo.Estado = "ACTIVO";
            catalogo.EsEditable = true;
            // The arguments are name, code and description: the item reads back with Nombre "Uno",
            // and repeating "UNO" in the second position is rejected below.
            catalogo.Items.AgregarItem("Uno", "UNO", "Primer ítem");
            catalogo = catalogo.Save();

            Catalogo leido = Catalogo.GetCatalogo(codigo);
            Assert.Equal(catalogo.Id, leido.Id);
            // A catalogue created without a parent reads back with a null IdPadre.
            Assert.Null(leido.IdPadre);
            CatalogoItem item = Assert.Single(leido.Items);
            Assert.Equal("Uno", item.Nombre);
            Assert.Equal(codigo, item.CatCodigo);
            Assert.Equal("Uno", Assert.Single(CatalogoLookup.GetCatalogoLookup(codigo)).Value);
            var criterio = new CatalogoCriteria();
            criterio.Nombre = codigo;
            Assert.Equal(codigo, Assert.Single(CatalogoList.GetCatalogoList(criterio)).Codigo);
            // The duplicate code is rejected by the in-memory item list itself, before any save.
            Assert.Throws<InvalidOperationException>(() => leido.Items.AgregarItem("Otro", "UNO", "Repetido"));

            Catalogo.DeleteCatalogo(catalogo.Id);
            // After deletion the lookup for that code is expected to be empty rather than to
            // throw.
            Assert.Empty(CatalogoLookup.GetCatalogoLookup(codigo));
        }
    }
}
