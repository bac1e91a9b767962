// Stand-in for Ext.Net.Utilities.ControlUtils of Ext.NET 1.x, written from the project's callers.
using System;
using System.Web.UI;

namespace Ext.Net.Utilities
{
    /// <summary>
    /// Búsqueda de controles por ID en todo el árbol, sin detenerse en los contenedores de nombres.
    /// </summary>
    public static class ControlUtils
    {
        /// <summary>
        /// Busca primero bajo <paramref name="seed"/>; si no lo encuentra, busca desde la raíz del
        /// árbol (la página). Devuelve null si ningún control tiene ese ID.
        /// </summary>
        public static Control FindControl(Control seed, string id)
        {
            if (seed == null || string.IsNullOrEmpty(id))
            {
                return null;
            }
            Control encontrado = BuscarDebajo(seed, id);
            if (encontrado != null)
            {
                return encontrado;
            }
            Control raiz = seed;
            while (raiz.Parent != null)
            {
                raiz = raiz.Parent;
            }
            return raiz == seed ? null : BuscarDebajo(raiz, id);
        }

        private static Control BuscarDebajo(Control padre, string id)
        {
            foreach (Control hijo in padre.Controls)
            {
                if (string.Equals(hijo.ID, id, StringComparison.Ordinal))
                {
                    return hijo;
                }
                Control encontrado = BuscarDebajo(hijo, id);
                if (encontrado != null)
                {
                    return encontrado;
                }
            }
            return null;
        }
    }
}
