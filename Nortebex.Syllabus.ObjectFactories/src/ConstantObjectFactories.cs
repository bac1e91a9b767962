/*
 * Shared compile-time constant for the catalog lookup entity name.
 */
namespace Nortebex.Syllabus.ObjectFactories
{
    internal abstract class ConstantObjectFactories
    {
        public const string EntityNameCatalogo = "CatalogoLookup";
    }
}
