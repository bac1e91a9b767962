/*
 * Class-only attribute, allowed once per class and not inherited by subclasses, whose constructor
 * stores a name that Nombre returns unchanged.
 */
using System;

namespace Nortebex.Syllabus.Framework
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ClaseNombreAttribute : Attribute
    {
        private string _nombre;

        public ClaseNombreAttribute(string nombre)
        {
            _nombre = nombre;
        }

        public string Nombre
        {
            get { return _nombre; }
        }
    }
}
