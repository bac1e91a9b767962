/*
 * Maps factory names to factories the same way as GenericFactoryLoader, but parses each name only
 * once. The parsed data and the closed factory type are kept in a static ConcurrentDictionary
 * shared by all instances, so the first call for a name fills it for both methods. GetFactory
 * still resolves the entity's IGenericDao and has StructureMap build a new factory on every call.
 * Only parsing and type mapping are cached.
 */
using System;
using System.Collections.Concurrent;
using Csla.Server;
using CommonServiceLocator;
using StructureMap;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;

namespace Nortebex.Syllabus.ObjectFactories
{
    public class OptimizedFactoryLoader : IObjectFactoryLoader
    {
        /// <summary>
        /// Entries are never removed, so the cache grows with the number of distinct factory names
        /// and lasts for the life of the process.
        /// </summary>
        static ConcurrentDictionary<string, FactoryInfo> _types = new ConcurrentDictionary<string, FactoryInfo>();

        public Type GetFactoryType(string factoryName)
        {
            // GetOrAdd can run this delegate more than once when threads race on a new name. Only
            // one result is stored, so parsing must have no side effects. A name whose parsing
            // throws is not stored and is parsed again on the next call.
            FactoryInfo factoryInfo = _types.GetOrAdd(factoryName, (info) =>
            {
                IObjectFactoryAttributeParser objectfactoryparser = ServiceLocator.Current.GetInstance<IObjectFactoryAttributeParser>();
                IObjectFactoryData data = objectfactoryparser.Parse(factoryName);
                return new FactoryInfo { FactoryData = data, FactoryType = GetFactoryTypeFromAttributeData(data) };
            });

            return factoryInfo.FactoryType;
        }

        public object GetFactory(string factoryName)
        {
            var factoryInfo = _types.GetOrAdd(factoryName, (info) =>
            {
                IObjectFactoryAttributeParser objectfactoryparser = ServiceLocator.Current.GetInstance<IObjectFactoryAttributeParser>();
                IObjectFactoryData data = objectfactoryparser.Parse(factoryName);
                return new FactoryInfo { FactoryData = data, FactoryType = GetFactoryTypeFromAttributeData(data) };
            });

            // FactoryData is the cached ObjectFactoryData, so an inferred entity name is computed
            // once and reused.
            var dao = ServiceLocator.Current.GetInstance<IGenericDao>(factoryInfo.FactoryData.EntityName);

            // A new factory is built on each call, with the DAO as StructureMap's explicit
            // constructor argument.
            return StructureMap.ObjectFactory.With(dao).GetInstance(factoryInfo.FactoryType);
        }

        /// <summary>
        /// GenericFactoryLoader holds the same switch. Each loader uses only its own copy.
        /// </summary>
        private Type GetFactoryTypeFromAttributeData(IObjectFactoryData data)
        {
            switch (data.Stereotype)
            {
                case Stereotype.EditableRoot:
                    var EditableRootFactoryType = typeof(IEditableRootFactory<>);
                    var t = new Type[] { data.ObjectType };
                    return EditableRootFactoryType.MakeGenericType(t);
                case Stereotype.EditableChild:
                    var EditableChildFactoryType = typeof(IEditableChildFactory<>);
                    var b = new Type[] { data.ObjectType };
                    return EditableChildFactoryType.MakeGenericType(b);
                case Stereotype.EditableChildList:
                    var EditableChildListFactoryType = typeof(IEditableChildListFactory<,>);
                    var e = new Type[] { data.ObjectType, data.GetChildType() };
                    return EditableChildListFactoryType.MakeGenericType(e);
                case Stereotype.ReadOnlyRoot:
                    var ReadOnlyRootFactoryType = typeof(IReadOnlyRootFactory<>);
                    var c = new Type[] { data.ObjectType };
                    return ReadOnlyRootFactoryType.MakeGenericType(c);
                case Stereotype.ReadOnlyRootList:
                    var ReadOnlyRootListFactoryType = typeof(IReadOnlyRootListFactory<,>);
                    var d = new Type[] { data.ObjectType, data.GetChildType() };
                    return ReadOnlyRootListFactoryType.MakeGenericType(d);
                case Stereotype.ReadOnlyChildList:
                    var ReadOnlyChildListFactoryType = typeof(IReadOnlyChildListFactory<,>);
                    var f = new Type[] { data.ObjectType, data.GetChildType() };
                    return ReadOnlyChildListFactoryType.MakeGenericType(f);
                case Stereotype.ReadOnlyChild:
                    var ReadOnlyChildFactoryType = typeof(ReadOnlyChildFactory<>);
                    var g = new Type[] { data.ObjectType };
                    return ReadOnlyChildFactoryType.MakeGenericType(g);
                case Stereotype.Command:
                    var CommandRootFactoryType = typeof(ICommandFactory<>);
                    var w = new Type[] { data.ObjectType };
                    return CommandRootFactoryType.MakeGenericType(w);
                case Stereotype.Lookup:
                    var LookupFactoryType = typeof(ILookupFactory<,>);
                    var h = new Type[] { data.ObjectType, data.GetChildType() };
                    return LookupFactoryType.MakeGenericType(h);

                default:
                    throw new UnkownStereoTypeException();
            }
        }
    }
}
