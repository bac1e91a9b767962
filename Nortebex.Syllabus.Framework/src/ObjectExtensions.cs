using System;
using System.Reflection;

/// <summary>
/// Encapsula métodos útiles de alto nivel .
/// </summary>
public static class ObjectExtensions
{
    /// <summary>
    ///  Efectúa una copia superficial del objeto pasado
    /// </summary>
    /// <typeparam name="T">Tipo de objeto</typeparam>
    /// <param name="obj">Objeto que implementa la clase</param>
    /// <returns>Copia del objeto recibido</returns>
    public static T CloneObject<T>(this T obj) where T : class
    {
        // A null input returns null instead of throwing.
        if (obj == null) return null;

        Type type = obj.GetType();

        // MemberwiseClone is protected on object, so reflection with NonPublic is needed to call
        // it from outside. The copy is shallow, so references are shared.
        MethodInfo inst = type.GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        if (inst != null)
            return (T)inst.Invoke(obj, null);

        return null;
    }
}
