// Stand-in for the ILOG component model helpers (ILOG.Rules.ComponentModel, ILOG.Rules.BusinessView,
// ILOG.Rules.Dtx.Forms): property grids over the elements of a decision table. A component
// publishes its properties with localized names; a type descriptor shows them for an owner
// object, and its property descriptors take the type descriptor itself as component.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ILOG.Rules.ComponentModel
{
    public interface IResourceProvider
    {
        string GetResourceString(string name);
    }

    /// <summary>
    /// The texts of the property names and descriptions of the decision table components.
    /// </summary>
    internal class DTResourceProvider : IResourceProvider
    {
        internal static readonly DTResourceProvider Instance = new DTResourceProvider();

        private static readonly Dictionary<string, string> _texts = new Dictionary<string, string>
        {
            { "DTColumn.Title.DisplayName", "Título" },
            { "DTColumn.Title.Description", "Texto de la cabecera de la columna." },
            { "DTColumn.Width.DisplayName", "Ancho" },
            { "DTColumn.Width.Description", "Ancho de la columna en píxeles." },
            { "DTColumn.TextAlign.DisplayName", "Alineación" },
            { "DTColumn.TextAlign.Description", "Alineación del texto de las celdas." },
            { "DTColumn.ParameterFormats.DisplayName", "Formatos" },
            { "DTColumn.ParameterFormats.Description", "Formato de presentación de cada parámetro, separados por '|'." },
            { "DTColumn.Font.DisplayName", "Fuente" },
            { "DTColumn.BackColor.DisplayName", "Color de fondo" },
            { "DTColumn.ForeColor.DisplayName", "Color del texto" },
            { "DTColumn.Predicate.DisplayName", "Predicado" },
            { "DTColumn.Statement.DisplayName", "Sentencia" },
            { "DTAction.Enabled.DisplayName", "Activa" },
            { "DTAction.Enabled.Description", "Indica si la acción se ejecuta." },
            { "DTCondition.Otherwise.DisplayName", "En otro caso" },
            { "DTCondition.Otherwise.Description", "La condición se cumple cuando no se cumple ninguna de sus hermanas." },
            { "DTPlaceHolder.Label.DisplayName", "Parámetro" },
            { "DTPlaceHolder.Label.Description", "Texto del parámetro en la expresión de la columna." },
            { "DTPlaceHolder.Format.DisplayName", "Formato" },
            { "DTPlaceHolder.Format.Description", "Formato de presentación del parámetro." }
        };

        public string GetResourceString(string name)
        {
            string text;
            return _texts.TryGetValue(name, out text) ? text : name;
        }
    }

    /// <summary>
    /// A display name read from a resource provider (by default the decision table texts).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        private readonly string _key;
        private readonly IResourceProvider _provider;

        public LocalizedDisplayNameAttribute(string key)
            : this(key, null)
        {
        }

        /// <param name="providerType">An IResourceProvider with a public parameterless constructor.</param>
        public LocalizedDisplayNameAttribute(string key, Type providerType)
        {
            _key = key;
            _provider = providerType == null ? DTResourceProvider.Instance : (IResourceProvider)Activator.CreateInstance(providerType);
        }

        public IResourceProvider ResourceProvider
        {
            get { return _provider; }
        }

        public override string DisplayName
        {
            get { return _provider.GetResourceString(_key); }
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private readonly string _key;
        private readonly IResourceProvider _provider;

        public LocalizedDescriptionAttribute(string key)
            : this(key, null)
        {
        }

        public LocalizedDescriptionAttribute(string key, Type providerType)
        {
            _key = key;
            _provider = providerType == null ? DTResourceProvider.Instance : (IResourceProvider)Activator.CreateInstance(providerType);
        }

        public override string Description
        {
            get { return _provider.GetResourceString(_key); }
        }
    }

    /// <summary>
    /// A type descriptor that stands for another object, its owner.
    /// </summary>
    public interface IWrappedTypeDescriptor
    {
        object OwnerObject { get; }
    }

    /// <summary>
    /// Shows the properties of its owner object that carry a localized display name; the
    /// property descriptors take this type descriptor as component and read the owner.
    /// </summary>
    public class LocalizedTypeDescriptor : CustomTypeDescriptor, IWrappedTypeDescriptor
    {
        private readonly object _owner;

        public LocalizedTypeDescriptor(object owner)
        {
            _owner = owner;
        }

        public object OwnerObject
        {
            get { return _owner; }
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            if (_owner == null)
            {
                return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            }
            IEnumerable<PropertyDescriptor> properties = TypeDescriptor.GetProperties(_owner, attributes).Cast<PropertyDescriptor>()
                .Where(p => p.Attributes[typeof(LocalizedDisplayNameAttribute)] != null)
                .Select(p => (PropertyDescriptor)new OwnerPropertyDescriptor(p));
            return new PropertyDescriptorCollection(properties.ToArray());
        }

        public override object GetPropertyOwner(PropertyDescriptor pd)
        {
            return _owner;
        }

        private class OwnerPropertyDescriptor : PropertyDescriptor
        {
            private readonly PropertyDescriptor _inner;

            internal OwnerPropertyDescriptor(PropertyDescriptor inner)
                : base(inner)
            {
                _inner = inner;
            }

            private static object Owner(object component)
            {
                IWrappedTypeDescriptor wrapper = component as IWrappedTypeDescriptor;
                return wrapper != null ? wrapper.OwnerObject : component;
            }

            public override Type ComponentType
            {
                get { return typeof(LocalizedTypeDescriptor); }
            }

            public override bool IsReadOnly
            {
                get { return _inner.IsReadOnly; }
            }

            public override Type PropertyType
            {
                get { return _inner.PropertyType; }
            }

            public override TypeConverter Converter
            {
                get { return _inner.Converter; }
            }

            public override bool CanResetValue(object component)
            {
                return _inner.CanResetValue(Owner(component));
            }

            public override object GetValue(object component)
            {
                return _inner.GetValue(Owner(component));
            }

            public override void ResetValue(object component)
            {
                _inner.ResetValue(Owner(component));
            }

            public override void SetValue(object component, object value)
            {
                _inner.SetValue(Owner(component), value);
            }

            public override bool ShouldSerializeValue(object component)
            {
                return _inner.ShouldSerializeValue(Owner(component));
            }
        }
    }

    /// <summary>
    /// The context of a property of an object, for type converters.
    /// </summary>
    public class InternalDescriptorContext : ITypeDescriptorContext
    {
        private readonly object _instance;
        private readonly PropertyDescriptor _property;

        public InternalDescriptorContext(object instance, PropertyDescriptor property)
        {
            _instance = instance;
            _property = property;
        }

        public IContainer Container
        {
            get { return null; }
        }

        public object Instance
        {
            get { return _instance; }
        }

        public PropertyDescriptor PropertyDescriptor
        {
            get { return _property; }
        }

        public object GetService(Type serviceType)
        {
            return serviceType.IsInstanceOfType(this) ? this : null;
        }

        public void OnComponentChanged()
        {
        }

        public bool OnComponentChanging()
        {
            return true;
        }
    }

    public class RetrievingDescriptorEventArgs : EventArgs
    {
        public RetrievingDescriptorEventArgs(ILOG.Rules.Dtx.DTElement element)
        {
            Element = element;
        }

        public ILOG.Rules.Dtx.DTElement Element { get; private set; }

        public ILOG.Rules.Dtx.Forms.DTableComponent TypeDescriptor { get; set; }
    }

    public class RetrievingPlaceHolderDescriptorsEventArgs : EventArgs
    {
        public RetrievingPlaceHolderDescriptorsEventArgs(ILOG.Rules.Dt.Model.Common.DTDefinition definition)
        {
            Definition = definition;
        }

        public ILOG.Rules.Dt.Model.Common.DTDefinition Definition { get; private set; }

        public IList<ILOG.Rules.Dtx.Forms.DTableComponent> PlaceHolderDescriptors { get; set; }
    }
}

namespace ILOG.Rules.Dtx.Forms
{
    /// <summary>
    /// An element of a decision table shown in a property grid: its public properties that carry
    /// a localized display name.
    /// </summary>
    public abstract class DTableComponent
    {
    }
}

namespace ILOG.Rules.BusinessView
{
    using ILOG.Rules.ComponentModel;
    using ILOG.Rules.Dtx.Forms;

    /// <summary>
    /// The type descriptor of a decision table component; ComponentKey names the element (its
    /// path in the document).
    /// </summary>
    public class DTableElementDescriptor : LocalizedTypeDescriptor
    {
        public DTableElementDescriptor(DTableComponent component, string componentKey)
            : base(component)
        {
            ComponentKey = componentKey;
        }

        public string ComponentKey { get; private set; }
    }
}
