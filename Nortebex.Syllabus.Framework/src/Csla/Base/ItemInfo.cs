namespace Nortebex.Syllabus.Framework.Csla.Base
{
    using System;

    /// <summary>
    /// Record temporal para manejar un par (Key, Value)
    /// mayormente se lo usa en gridview para sacar el label y el valor de las keys (Codigo, Nombre) 
    /// </summary>
    [Serializable]
    public class ItemInfo : SyReadOnlyChildBase<ItemInfo>, IItemInfo
    {

        public string Nombre { get; set; }

        public string Codigo { get; set; }

        public string Descripcion { get; set; }

        public Guid Guid { get; set; }

        public override string ToString()
        {
            // Returns null when no name was set.
            return Nombre;
        }

        /// <summary>
        /// Parameterless constructor kept for the framework's own creation of instances.
        /// </summary>
        private ItemInfo()
        {
        }

        public ItemInfo(int id, string nombre)
        {
            Id = id;
            Nombre = nombre;
        }

        public ItemInfo(int id, string nombre, string descripcion)
        {
            Id = id;
            Nombre = nombre;
            Descripcion = descripcion;
        }
    }
}
