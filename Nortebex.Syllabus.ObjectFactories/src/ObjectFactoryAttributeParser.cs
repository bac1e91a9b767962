/*
 * Parses a factory name of the form Key=Value;Key=Value into the business type it names and an
 * optional entity name. The recognised keys are Assembly, Object, Namespace and Entity. Assembly
 * and namespace must match a dotted-identifier pattern, and a missing namespace defaults to the
 * assembly name. The type is then loaded by its assembly-qualified name and wrapped in an
 * ObjectFactoryData.
 */
using System;
using Nortebex.Syllabus.Framework.Exceptions;
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.ObjectFactories
{
    public class ObjectFactoryAttributeParser : IObjectFactoryAttributeParser
    {
        /// <summary>
        /// Accepts one or more identifier segments joined by single dots, each starting with a
        /// letter, with no trailing dot. Sample.Domain passes, while 1Domain, _Domain and Domain.
        /// fail.
        /// </summary>
        private const string NamespaceOrAssemblyRegularExpression = @"^(?:(?:((?![0-9_])[a-zA-Z0-9_]+)\.?)+)(?<!\.)$";

        #region IObjectFactoryAttributeParser Members

        public IObjectFactoryData Parse(string factoryName)
        {
            var entityName = string.Empty;
            var objectName = string.Empty;
            var assemblyName = string.Empty;
            var namespaceName = string.Empty;

            Guard.AgainstArgumentNull(factoryName, "factoryName");
            Guard.AgainstNullOrEmptyString(factoryName, "factoryName");

            DecomposeFactoryName(factoryName, ref assemblyName, ref namespaceName, ref objectName, ref entityName);

            Guard.AgainstNullOrEmptyString(assemblyName, "Assembly");
            Guard.AgainstWrongFormatString(assemblyName, "Assembly", NamespaceOrAssemblyRegularExpression);

            // For example, Assembly=Sample.Domain;Object=Order has no Namespace, so the type
            // looked up is Sample.Domain.Order in assembly Sample.Domain.
            if (string.IsNullOrEmpty(namespaceName))
            {
                namespaceName = assemblyName;
            }
            else
            {
                Guard.AgainstWrongFormatString(namespaceName, "Namespace", NamespaceOrAssemblyRegularExpression);
            }

            Guard.AgainstNullOrEmptyString(objectName, "Object");

            Type objType = BuildObjectType(assemblyName, namespaceName, objectName);

            var attributeData = new ObjectFactoryData(objType, entityName);

            return attributeData;
        }

        #endregion IObjectFactoryAttributeParser Members

        #region Private Methods

        void DecomposeFactoryName(string factoryName, ref string assemblyName, ref string namespaceName, ref string objectName, ref string entityName)
        {
            // Keys are matched case-sensitively and values are not trimmed, and a repeated key
            // keeps its last value. A segment without '=', such as the empty one after a trailing
            // ';', leaves pair with one element, so reading pair[1] throws
            // IndexOutOfRangeException.
            string[] parameters = factoryName.Split(';');
            string[] pair;

            foreach (string parameter in parameters)
            {
                pair = parameter.Split('=');
                Guard.AgainstNullOrEmptyString(pair[1], pair[0]);

                switch (pair[0])
                {
                    case "Entity":
                        entityName = pair[1];
                        break;

                    case "Object":
                        objectName = pair[1];
                        break;

                    case "Assembly":
                        assemblyName = pair[1];
                        break;

                    case "Namespace":
                        namespaceName = pair[1];
                        break;

                    default:
                        throw new ArgumentOutOfRangeException(pair[0], "El parámetro proporcionado no se reconoce");
                }
            }
        }

        private Type BuildObjectType(string assemblyName, string namespaceName, string objectName)
        {
            string objectTypeName = string.Format("{0}.{1}, {2}", namespaceName, objectName, assemblyName);
            // Type.GetType returns null instead of throwing when the type or assembly cannot be
            // found, hence the explicit check.
            Type objectType = Type.GetType(objectTypeName);

            if (objectType == null)
            {
                throw new TypeNotFoundException(string.Format("El tipo de objeto {0} no se encontró", objectTypeName));
            }

            return objectType;
        }

        #endregion Private Methods
    }
}
