/*
 * Maps the factory name from a CSLA ObjectFactory attribute to a factory type and, when asked, to
 * a factory instance. The name is parsed anew on every call into IObjectFactoryData. Its
 * stereotype picks an open generic factory type, which is closed over the business type and, for
 * list-like stereotypes, also over the item type. GetFactory also resolves an IGenericDao
 * registered under the entity name. StructureMap then builds the factory with that DAO as the
 * explicit argument. Nothing is cached between calls.
 */
using System;
using Csla.Server;
using CommonServiceLocator;
using StructureMap;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;

namespace Nortebex.Syllabus.ObjectFactories
{
    public class GenericFactoryLoader : IObjectFactoryLoader
    {
        public Type GetFactoryType(string factoryName)
        {
            IObjectFactoryAttributeParser objectfactoryparser = ServiceLocator.Current.GetInstance<IObjectFactoryAttributeParser>();
            IObjectFactoryData data = objectfactoryparser.Parse(factoryName);
            return GetFactoryTypeFromAttributeData(data);
        }

        public object GetFactory(string factoryName)
        {
            IObjectFactoryAttributeParser objectfactoryparser = ServiceLocator.Current.GetInstance<IObjectFactoryAttributeParser>();
            IObjectFactoryData data = objectfactoryparser.Parse(factoryName);
            var factoryType = GetFactoryTypeFromAttributeData(data);

            // The DAO is looked up by name. The name is the explicit Entity value or the one
            // ObjectFactoryData infers from the type name, so each entity needs its own DAO
            // registration.
            var dao = ServiceLocator.Current.GetInstance<IGenericDao>(data.EntityName);
            // With(dao) supplies the DAO for the IGenericDao constructor parameter the factories
            // take. Any other dependencies come from the container as usual.
            return StructureMap.ObjectFactory.With(dao).GetInstance(factoryType);
        }

        private Type GetFactoryTypeFromAttributeData(IObjectFactoryData data)
        {
            // Reading Stereotype throws ArgumentException when the type implements none of the
            // stereotype interfaces. Stereotypes without a case here, EditableRootList among them,
            // reach the default branch.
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
                    // List-like stereotypes need the item type as the second argument.
                    // GetChildType reads it from the type's IBusinessCollectionObject<,>
                    // interface. For example, a type Foos implementing
                    // IBusinessCollectionObject<Foos, Foo> gives IEditableChildListFactory<Foos,
                    // Foo>.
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
                    // Unlike the other cases, this closes the concrete ReadOnlyChildFactory class
                    // rather than an interface.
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
