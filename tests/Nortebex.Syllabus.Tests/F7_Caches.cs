/*
 * Checks the program's cache manager together with the MongoDB group registry. Adding keys under a
 * group records them in the registry, and removing a key or flushing a group updates both while
 * other groups stay untouched. The TipoSedeLookup catalogue is cached under the Catalogos group,
 * so repeated reads give the same instance until that group is flushed.
 */
using CommonServiceLocator;
using Nortebex.Syllabus.Infrastructure.Caching;
using Nortebex.Syllabus.Infrastructure.Caching.LocalNotifier;
using Nortebex.Syllabus.Nucleo.BL;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    [Collection("Programa")]
    public class F7_Caches
    {
        [Fact]
        public void LaCacheLocalQuitaClavesYGruposSegunElRegistroDeGrupos()
        {
            var cache = ServiceLocator.Current.GetInstance<ICacheManager>();
            var grupos = ServiceLocator.Current.GetInstance<IRepositoryGroupCache>();
            cache.Add("F7.a", "uno", "F7.grupo", 0);
            cache.Add("F7.b", "dos", "F7.grupo", 0);
            cache.Add("F7.c", "tres", "F7.otro", 0);

            Assert.IsType<SyLocalNotifierCacheManager>(cache);
            Assert.IsType<MongoDbRepositoryGroupCache>(grupos);
            Assert.Equal("uno", cache.GetData("F7.a", "F7.grupo"));
            // The registry lists F7.a and F7.b in the order they were added; F7.c is under F7.otro
            // and does not appear.
            Assert.Equal(new[] { "F7.a", "F7.b" }, grupos.GetListKey("F7.grupo"));

            // Each removal is also published to the other instances through RabbitMQ.
            cache.Remove("F7.a", "F7.grupo");
            Assert.False(cache.Contains("F7.a", "F7.grupo"));
            Assert.Equal(new[] { "F7.b" }, grupos.GetListKey("F7.grupo"));

            cache.Flush("F7.grupo");
            Assert.Null(cache.GetData("F7.b", "F7.grupo"));
            Assert.Empty(grupos.GetListKey("F7.grupo"));
            Assert.Equal("tres", cache.GetData("F7.c", "F7.otro"));
        }

        [Fact]
        public void LasListasDeCatalogosSeGuardanEnLaCacheDelPrograma()
        {
            var cache = ServiceLocator.Current.GetInstance<ICacheManager>();
            // Flushing first makes the initial call load from the database instead of finding an
            // object left by an earlier run.
            cache.Flush("Catalogos");

            TipoSedeLookup primera = TipoSedeLookup.GetTipoSedeLookup();
            TipoSedeLookup segunda = TipoSedeLookup.GetTipoSedeLookup();

            Assert.NotEmpty(primera);
            Assert.Same(primera, segunda);
            Assert.True(cache.Contains("CatalogoLookupDao_ItemInfo_Fetch_Criteria_TipoSedeLookup_LookupCriteria`1_TIPOSEDE_True", "Catalogos"));

            cache.Flush("Catalogos");
            TipoSedeLookup tercera = TipoSedeLookup.GetTipoSedeLookup();
            Assert.NotSame(primera, tercera);
            Assert.Equal(primera.Count, tercera.Count);
        }
    }
}
