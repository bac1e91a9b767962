namespace Nortebex.Syllabus.Infrastructure.Caching
{
    /// <summary>
    /// Registro de una clave de la caché en su grupo; Id identifica la clave.
    /// </summary>
    public class GroupCacheItem
    {
        public string Id { get; set; }

        public string Group { get; set; }

        public string Key { get; set; }
    }
}
