/*
 * Stores per-user values in the ASP.NET session under keys built from the enum type name and
 * member; for example, member Lista of an enum Pantalla maps to "Pantalla_Lista". setSession with
 * copia also stores a clone under "Copia_Pantalla_Lista". getSession with copia reads that clone,
 * and restablecerSession writes it back to the main key. Reset removes only the main keys of every
 * member, and every call needs HttpContext.Current with session state.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Exceptions;
using Csla.Linq;

[Serializable]
public abstract class SySessionManager<T> : ISessionManager where T : struct
{
    /// <summary>
    /// Only creating an instance runs this check; the static methods accept any struct T without
    /// it.
    /// </summary>
    public SySessionManager() 
    {
        if (!typeof(T).IsEnum)
        {
            throw new ArgumentException("T must be an enumerated type");
        }
    }

    public static object getSession(T enumerable, bool copia = false)
    {
        // With copia, a defined member returns the copy even when it is null, while an undefined
        // member falls through to the main lookup and its SessionException.
        if (copia)
        {
            string claveCopia = String.Format("Copia_{0}_{1}", typeof(T).Name, enumerable.ToString());
            if (Enum.IsDefined(typeof(T), enumerable))
            {
                return HttpContext.Current.Session[claveCopia];
            }
        }

        string clave = String.Format("{0}_{1}", typeof(T).Name, enumerable.ToString());
        if (Enum.IsDefined(typeof(T), enumerable))
        {
            object valor = HttpContext.Current.Session[clave];
            // A missing main value raises SyNullSessionException rather than returning null.
            if (valor == null)
            {
                throw new SyNullSessionException(String.Format("No existe la Session con la clave {0}", enumerable.ToString()));
            }
            return valor;
        }
        else
        {
            throw new SessionException();
        }
    }
    public static void setSession(T enumerable, object value, bool copia = false)
    {
        if (Enum.IsDefined(typeof(T), enumerable))
        {
            String indiceSesion = String.Format("{0}_{1}", typeof(T).Name, enumerable.ToString());
            HttpContext.Current.Session[indiceSesion] = value;

            if (copia)
            {
                String indiceSesionCopia = String.Format("Copia_{0}_{1}", typeof(T).Name, enumerable.ToString());
                HttpContext.Current.Session[indiceSesionCopia] = ObjectExtensions.CloneObject(value);
            }
        }
        else
        {
            throw new SessionException();
        }
    }

    public static void restablecerSession(T enumerable)
    {
        String indiceSesion = String.Format("{0}_{1}", typeof(T).Name, enumerable.ToString());
        String indiceSesionCopia = String.Format("Copia_{0}_{1}", typeof(T).Name, enumerable.ToString());
        if (Enum.IsDefined(typeof(T), enumerable))
        {
            // The stored copy object itself is placed at the main key, without cloning it again.
            HttpContext.Current.Session[indiceSesion] = HttpContext.Current.Session[indiceSesionCopia];
        }
        else
        {
            throw new SessionException();
        }
    }

    /// <summary>
    /// Reinicializa todas las variables de session
    /// </summary>
    public static void Reset()
    {
        foreach (T item in Enum.GetValues(typeof(T)))
        {
            var key = String.Format("{0}_{1}", typeof(T).Name, item.ToString());
            HttpContext.Current.Session.Remove(key);
        }
    }
}
