using System;
using System.Linq;
using System.Data.SqlClient;
using Csla;
using Csla.Security;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase tipo lookup de años
    /// </summary>
    [Serializable]
    public class AniosLookup : NameValueListBase<int, int>
    {
        #region Factory Methods

        /// <summary>
        /// Returns the current year and the 36 before it, newest first, from the parameterless
        /// DataPortal_Fetch.
        /// </summary>
        public static AniosLookup Get()
        {
            return DataPortal.Fetch<AniosLookup>();
        }

        /// <summary>
        /// anios is handed to the data portal as the fetch criteria.
        /// </summary>
        public static AniosLookup Get(int anios)
        {
            return DataPortal.Fetch<AniosLookup>(anios);
        }

        /// <summary>
        /// Metodo que retorna la lista almacenada como una cadena separada por comas. Es utilizado para las listas que implementan esta clase AniosLookup
        /// </summary>
        /// <param name="anios"></param>
        /// <returns></returns>
        public static string GetListaAnios(AniosLookup anios)
        {
            // Keys are joined with a trailing comma, e.g. keys 5, 4, 3 give "5,4,3," before the
            // last comma is cut.
            string lstr = anios.Items.Aggregate(string.Empty, (current, item) => current + item.Key.ToString() + ',');
            // An empty list yields an empty string, which has no comma to strip.
            if (!string.IsNullOrEmpty(lstr))
            {
                lstr = lstr.Substring(0, lstr.Length - 1);
            }          
            return lstr;
        }
        #endregion

        #region Constructores

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        private AniosLookup() { /* require use of factory methods */ }
        #endregion

        #region Data Access

        /// <summary>
        /// Retorna una lista con los últimos 37 años.
        /// </summary>
        private void DataPortal_Fetch()
        {
            DataPortal_Fetch(-37);
        }

        private void DataPortal_Fetch(int aniosDecremento, int anioCurrent = 0)
        {
            // A zero count adds nothing and leaves the list empty.
            if (aniosDecremento == 0)
                return;

            int orden = 1;

            // A negative count walks backwards and its absolute value is the number of years. E.g.
            // -3 from year Y adds Y, Y-1, Y-2.
            if (aniosDecremento < 0)
            {
                orden = -1;
                aniosDecremento = aniosDecremento * -1;
            }

            // A start year of zero or less means the current year.
            if (anioCurrent <= 0)
                anioCurrent = DateTime.Now.Year;

            // The list is read-only, so it is opened for Add and events are silenced while
            // filling, then both are restored.
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            for (int x = 0; x < aniosDecremento; x++)
            {
                Add(new NameValuePair(anioCurrent , anioCurrent));
                anioCurrent = anioCurrent + orden;
            }

            IsReadOnly = true;
            RaiseListChangedEvents = true;

        }
        #endregion
    }

}
