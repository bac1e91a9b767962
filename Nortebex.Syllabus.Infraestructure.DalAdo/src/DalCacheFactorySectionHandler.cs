/*
 * Reads a custom configuration section that lists entries, each with a group and a type, inside a
 * "daos" collection. The section exposes that collection, and the collection builds DaoElement
 * items and keys them by their type string. Both attributes are required, and each rejects the
 * characters listed in its validator.
 */
using System.Configuration;


namespace Nortebex.Syllabus.Infraestructure.DalAdo
{
    //<dalCacheFactory instance="default|name">
    //  <daos>
    //    <add group="" type="IDao1"/>
    //    <add group="grupo1" type="IDao2"/>
    //    <add group="grupo1" type="IDAO3"/>
    //  </daos>
    //</dalCacheFactory>

    public sealed class DalCacheFactorySectionHandler : ConfigurationSection
    {
        /// <summary>
        /// The getter only casts the value the configuration system has already loaded, so the
        /// collection object is created and filled by that system, not by this class.
        /// </summary>
        [ConfigurationProperty( "daos",
            IsDefaultCollection = true)]
        public DaoElementCollection Daos
        {
            get { return (DaoElementCollection) base["daos"]; }
        }
    }

    public class DaoElement : ConfigurationElement
    {
        /// <summary>
        /// Required, so an entry without a group attribute fails when the section is loaded.
        /// </summary>
        [ConfigurationProperty("group", IsRequired = true)]
        [StringValidator(InvalidCharacters = @"~!@#$%^&*()[]{}/;'""|\")]
        public string Group
        {
            get { return (string) this["group"]; }
            set { this["group"] = value; }
        }

        [ConfigurationProperty("type", IsRequired = true)]
        [StringValidator(InvalidCharacters = @"~!@#$%^&*()[]{}/;'""|\")]
        public string Type
        {
            get { return (string) this["type"]; }
        }
    }

    public class DaoElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new DaoElement();
        }

        /// <summary>
        /// Entries are keyed by the type string, not by group, so a remove entry matches by type,
        /// and the same type listed under two groups maps to one key.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((DaoElement) element).Type;
        }

        public DaoElement this[int index]
        {
            get { return (DaoElement) BaseGet(index); }
            // Replaces in place: any element already at the index is removed first, then the new
            // one is inserted at that same index, so the order of the others does not change.
            set
            {
                if (BaseGet(index) != null)
                    BaseRemoveAt(index);
                BaseAdd(index, value);
            }
        }

        new public string AddElementName
        {
            get { return base.AddElementName; }
            set { base.AddElementName = value; }
        }

        new public string ClearElementName
        {
            get { return base.ClearElementName; }
            set { base.ClearElementName = value; }
        }

        new public string RemoveElementName
        {
            get { return base.RemoveElementName; }
        }

        /// <summary>
        /// AddRemoveClearMap lets the configuration use add, remove and clear entries, applied in
        /// the order they appear.
        /// </summary>
        public override ConfigurationElementCollectionType CollectionType
        {
            get {  return ConfigurationElementCollectionType.AddRemoveClearMap;  }
        }
    }
}
