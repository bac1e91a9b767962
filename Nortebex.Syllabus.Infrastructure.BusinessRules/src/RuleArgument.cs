using System;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules
{
    /// <summary>
    /// Representa un elemento de entrada o salida de un conjunto de reglas.
    /// </summary>
    public class RuleArgument
    {
        /// <summary>
        /// The value is held as object, so value types are boxed and GetValue must cast back to the
        /// same type.
        /// </summary>
        private object _value;

        /// <summary>
        /// Obtiene o establece la clave del elemento.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Establece el valor del elemento.
        /// </summary>
        /// <typeparam name="T">Tipo del valor del elemento.</typeparam>
        /// <param name="value">Valor del elemento a establecer.</param>
        public void SetValue<T>(T value)
        {
            _value = value;
        }

        /// <summary>
        /// Obtiene el valor del elemento.
        /// </summary>
        /// <typeparam name="T">Tipo de valor que debe ser retornado.</typeparam>
        /// <returns>Valor del elemento.</returns>
        public T GetValue<T>()
        {
            // A missing value yields default(T): 0 for int, null for reference types, instead of a
            // cast failure.
            if (_value == null)
            {
                return default(T);
            }

            // This is an unboxing cast, so it fails unless T matches the stored type; a stored int
            // read as long throws InvalidCastException.
            return (T)_value;
        }

        /// <summary>
        /// Comprueba si el valor del elemento es nulo.
        /// </summary>
        /// <returns>Un valor que indica si el elemento tiene un valor nulo.</returns>
        public bool IsNull()
        {
            return (_value == null);
        }

        /// <summary>
        /// Determina si el valor del elemento es vacío, es decir si el valor es igual a una cadena vacía.
        /// </summary>
        /// <returns>Un valor que indica si el elemento tiene valor vacío.</returns>
        public bool IsEmpty()
        {
            // A null value throws NullReferenceException here; check IsNull first.
            Type objectType = _value.GetType();
            if (objectType == typeof(string))
            {
                return string.IsNullOrEmpty(_value.ToString());
            }

            // Any value that is not a string, including numbers and dates, has no notion of empty
            // and throws.
            throw new TypeNotSupportedException();
        }

        /// <summary>
        /// Compara el valor del elemento con un valor determinado y devuelve un valor que indica si el valor del elemento es mayor
        /// que el valor especificado.
        /// </summary>
        /// <param name="value">El valor con que comparar.</param>
        /// <returns>Un valor que indica el elemento es mayor al valor especificado.</returns>
        public bool IsGreaterThan(object value)
        {
            // Strings are rejected for ordering; only non-string values are compared.
            Type type = CheckForStringType(value);

            // The comparison uses the stored value's type. A type that is not comparable compares
            // as 0, so the result is false.
            return (RetrieveCompareToValue(value, type) > 0);

        }

        private Type CheckForStringType(object value)
        {
            // Both sides must be non-null, or GetType throws NullReferenceException.
            Type thisType = _value.GetType();
            Type otherType = value.GetType();

            if (thisType == typeof(string))
            {
                throw new Exception();
            }

            if (otherType == typeof(string))
            {
                throw new Exception();
            }

            return thisType;
        }

        private int RetrieveCompareToValue(object value, Type valueType)
        {
            // CompareTo receives value as it is; for boxed numbers of different types, such as int
            // against long, the comparable implementation throws ArgumentException.
            if (ImplementsIComparable(valueType))
                return ((IComparable)_value).CompareTo(value);

            return 0;
        }

        private static bool ImplementsIComparable(Type type)
        {
            Type[] interfaces = type.GetInterfaces();

            // The match is by simple name, so the generic IComparable`1 does not count; only the
            // non-generic IComparable does.
            foreach (Type t in interfaces) if (t.Name == "IComparable") return true;

            return false;
        }

        /// <summary>
        /// Compara el valor del elemento con un valor determinado y devuelve un valor que indica si el valor del elemento es menor
        /// que el valor especificado.
        /// </summary>
        /// <param name="value">El valor con que comparar.</param>
        /// <returns>Un valor que indica el elemento es menor al valor especificado.</returns>
        public bool IsLessThan(object value)
        {
            // The same rules as IsGreaterThan apply: no strings, and a type that is not comparable
            // yields false.
            Type type = CheckForStringType(value);

            return (RetrieveCompareToValue(value, type) < 0);
        }

        /// <summary>
        /// Compara el valor del elemento con un valor determinado y devuelve un valor que indica si el valor del elemento es igual
        /// al valor especificado.
        /// </summary>
        /// <param name="value">El valor con que comparar.</param>
        /// <returns>Un valor que indica el elemento es igual al valor especificado.</returns>
        public bool IsEqualTo(object value)
        {
            // The types must match exactly, so int 1 against long 1 throws rather than returning
            // false.
            if (_value.GetType() != value.GetType())
            {
                throw new TypeNotSupportedException();
            }

            return (_value.Equals(value));
        }
    }
}
