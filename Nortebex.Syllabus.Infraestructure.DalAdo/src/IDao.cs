using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.Infraestructure.DalAdo
{
    /// <summary>
    /// GetOperacion returns these members by name, so renaming one changes the operation code it
    /// produces.
    /// </summary>
    public enum TipoOperaciones
    {
        Nuevo,
        Actualizar,
        Eliminar,
        Antiguo
    }

    /// <summary>
    /// ParameterPrefix is the prefix the DAO uses for its command parameter names.
    /// </summary>
    public interface IDao
    {
        IDatabase Database { get; }

        string ParameterPrefix { get; }
    }

    /// <summary>
    /// Decides per DAO whether caching is applied. It returns true when caching was allowed.
    /// </summary>
    internal interface IDaoCacheManager
    {
        /// <summary>
        /// Permite aplicar o no el cache al DAO
        /// </summary>
        /// <param name="dao"></param>
        /// <returns>True si dejó aplicar el cache</returns>
        bool ApplyCache(Dao.IInternalGenericDao dao);
    }
}
