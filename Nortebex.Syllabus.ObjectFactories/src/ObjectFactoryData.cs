/*
 * Describes the business type named by a factory attribute. It works out, lazily and once each,
 * the type's stereotype, its entity name and, for collections, its item type. The stereotype comes
 * from which marker interface the type implements, tested in a fixed order. The entity name is
 * either the explicit Entity value or inferred from the stereotype and a type-name suffix. Results
 * are kept in private fields, so reads after the first cost nothing.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Extensions;

namespace Nortebex.Syllabus.ObjectFactories
{
    public class ObjectFactoryData : IObjectFactoryData
    {
        /// <summary>
        /// A separate flag is needed because _stereotype always holds some enum value, even before
        /// it is computed.
        /// </summary>
        private bool _stereotypeChecked;
        private Stereotype _stereotype;
        private string _entityName;
        private Type _childType;
        private Type _parentType;

        public ObjectFactoryData(Type objectType, string entityName)
        {
            this.ObjectType = objectType;
            _entityName = entityName;
        }

        #region IObjectFactoryData Members

        public Stereotype Stereotype
        {
            get
            {
                if (!_stereotypeChecked)
                {
                    _stereotypeChecked = true;

                    // Order settles overlaps: the first matching interface wins, so a type
                    // implementing both IEditableRoot and a list interface is EditableRoot.
                    if (ObjectType.Implements<IEditableRoot>())
                    {
                        _stereotype = Syllabus.Framework.Csla.Base.Stereotype.EditableRoot;
                    }
                    else if (ObjectType.Implements<IEditableChild>())
                    {
                        _stereotype = Syllabus.Framework.Csla.Base.Stereotype.EditableChild;
                    }
                    else if (ObjectType.Implements<IReadOnlyRoot>())
                    {
                        _stereotype = Syllabus.Framework.Csla.Base.Stereotype.ReadOnlyRoot;
                    }
                    else if (ObjectType.Implements<IReadOnlyChild>())
                    {
                        _stereotype = Syllabus.Framework.Csla.Base.Stereotype.ReadOnlyChild;
                    }
                    else if (ObjectType.Implements<ICommand>())
                    {
                        _stereotype = Syllabus.Framework.Csla.Base.Stereotype.Command;
                    }
                    else if (ObjectType.Implements(typeof(IEditableRootList<,>)))
                    {
                        _stereotype = Syllabus.Framework.Csla.Base.Stereotype.EditableRootList;
                    }
                    else if (ObjectType.Implements(typeof(IEditableChildList<,>)))
                    {
                        _stereotype = Syllabus.Framework.Csla.Base.Stereotype.EditableChildList;
                    }
                    else if (ObjectType.Implements(typeof(IReadOnlyRootList<,>)))
                    {
                        _stereotype = Syllabus.Framework.Csla.Base.Stereotype.ReadOnlyRootList;
                    }
                    else if (ObjectType.Implements(typeof(IReadOnlyChildList<,>)))
                    {
                        _stereotype = Syllabus.Framework.Csla.Base.Stereotype.ReadOnlyChildList;
                    }
                    else if (ObjectType.Implements(typeof(ILookup<,>)))
                    {
                        _stereotype = Syllabus.Framework.Csla.Base.Stereotype.Lookup;
                    }
                    else
                    {
                        throw new ArgumentException("El tipo descrito en el parámetro Object debería implementar alguna de las interfaces correspondientes a estereotipos", "Object");
                    }
                }

                return _stereotype;
            }
        }

        public Type ObjectType { get; private set; }

        public string EntityName
        {
            get
            {
                // Inference runs only when no Entity was given. An explicit value is returned as
                // is, whatever the type name suggests.
                if (string.IsNullOrEmpty(_entityName))
                {
                    //Se hace una suposición acerca de cuál es el EntityName basado en los nombres estandares de la puesta en marcha
                    if (this.Stereotype == Syllabus.Framework.Csla.Base.Stereotype.EditableRoot || this.Stereotype == Syllabus.Framework.Csla.Base.Stereotype.EditableChild)
                    {
                        //Por ejemplo, una clase Asunto hereda la tabla ASUNTOS
                        _entityName = ObjectType.Name;
                    }
                    else if ((this.Stereotype == Syllabus.Framework.Csla.Base.Stereotype.ReadOnlyRoot || this.Stereotype == Syllabus.Framework.Csla.Base.Stereotype.ReadOnlyChild) && ObjectType.Name.EndsWith("Info"))
                    {
                        //Por ejemplo, una clase AsuntoInfo hereda de la tabla ASUNTOS
                        _entityName = ObjectType.Name.RemoveAtEnd("Info");
                    }
                    else if (this.Stereotype == Syllabus.Framework.Csla.Base.Stereotype.Command && ObjectType.Name.EndsWith("Cmd"))
                    {
                        // The branches are tried top to bottom. A type that fails its own suffix
                        // test falls through to the later ones and reaches the throw below if none
                        // produces a name.
                        _entityName = ObjectType.Name.RemoveAtEnd("Cmd");
                    }
                    else if ((this.Stereotype == Syllabus.Framework.Csla.Base.Stereotype.EditableRootList || this.Stereotype == Syllabus.Framework.Csla.Base.Stereotype.EditableChildList) && ObjectType.Name.IsPlural())
                    {
                        //Por ejemplo, una clase Asuntos hereda de la tabla ASUNTOS
                        _entityName = ObjectType.Name.ToSingular();
                    }
                    else if ((this.Stereotype == Syllabus.Framework.Csla.Base.Stereotype.ReadOnlyRootList || this.Stereotype == Syllabus.Framework.Csla.Base.Stereotype.ReadOnlyChildList) && ObjectType.Name.EndsWith("List"))
                    {
                        //Por ejemplo, una clase AsuntosList hereda de la tabla ASUNTOS
                        _entityName = ObjectType.Name.RemoveAtEnd("List");
                    }
                    else if (ObjectType.GetInterface(typeof(ICatalogoLookup).FullName) != null)
                    {
                        // Tested before the Lookup branch, so any type implementing
                        // ICatalogoLookup that no earlier branch matched gets the fixed name
                        // CatalogoLookup.
                        _entityName = "CatalogoLookup";
                    }
                    else if (this.Stereotype == Syllabus.Framework.Csla.Base.Stereotype.Lookup)
                    {
                        //Por ejemplo, una clase AsuntosLookup hereda de la tabla ASUNTOS
                        if (ObjectType.Name.EndsWith("Lookup"))
                            _entityName = ObjectType.Name.RemoveAtEnd("Lookup");
                    }

                    // Reached, for example, by a Lookup type whose name does not end in Lookup, or
                    // a read-only list not ending in List. Such types need an explicit Entity.
                    if (string.IsNullOrEmpty(_entityName))
                    {
                        throw new ArgumentException(string.Format("Debe suministrar el parámetro Entity", ObjectType.Name));
                    }
                }

                return _entityName;
            }
        }

        #endregion IObjectFactoryData Members

        public Type GetChildType()
        {
            if (_childType == null)
            {
                // GetInterface with the open generic's FullName matches the closed
                // IBusinessCollectionObject<,> the type implements, whatever its type arguments
                // are.
                Type coleccion = ObjectType.GetInterface(typeof(IBusinessCollectionObject<,>).FullName);

                if (coleccion == null)
                {
                    throw new ArgumentException(
                        "El tipo descrito en el parámetro Object no cuenta con una definición para obtener un tipo de objeto Child",
                        "Object");
                }
                // The second argument is the item type. A type implementing
                // IBusinessCollectionObject<Foos, Foo> yields Foo, which the loaders use to close
                // two-parameter factory types.
                _childType = coleccion.GetGenericArguments()[1];
            }

            return _childType;
        }
    }
}
