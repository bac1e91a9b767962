using System;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Dal;
using Csla;
using Csla.Core;
using Csla.Data;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase para crear una combobox de forma simple
    /// </summary>
    [Obsolete("Se la utilizará más adelante")]
    [Serializable()]
    public class UsuarioLookup : NameValueListBase<Int32, String>, IReportTotalRowCount
    {

        private int _totalRowCount;

        /// <summary>
        /// Número total de registros
        /// </summary>
        public int TotalRecordCount
        {
            get
            {
                return _totalRowCount;
            }
        }

        int IReportTotalRowCount.TotalRowCount
        {
            get { return _totalRowCount; }
        }

        /// <summary>
        /// Metodo que obtiene un NameValueList
        /// </summary>
        public static UsuarioLookup GetUsuarioLookup(Int32 criterioId)
        {
            // Fetches through the data portal with the id wrapped in a single-value criteria, so
            // the private DataPortal_Fetch overload taking that criteria type handles it.
            return DataPortal.Fetch<UsuarioLookup>(new SingleCriteria<UsuarioLookup, Int32>(criterioId));
        }

        public static UsuarioLookup GetUsuarioLookup(UsuarioCriteria criteria)
        {
            return DataPortal.Fetch<UsuarioLookup>(criteria);
        }

        /// <summary>
        /// Constructor por default
        /// </summary>
        private UsuarioLookup()
        { /* Prevent direct creation */ }
        /// <summary>
        /// Metodo que se ejecuta para traer informacion
        /// </summary>
        private void DataPortal_Fetch(SingleCriteria<UsuarioLookup, int> criteria)
        {
            // Events stay off and the list stays writable only for the load; the list is always
            // left read-only with events back on.
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            // No items are added between unlocking and relocking, so this fetch always returns an
            // empty list.
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// The body is empty, so fetching by this criteria also yields an empty list with a total
        /// count of zero.
        /// </summary>
        private void DataPortal_Fetch(UsuarioCriteria criteria)
        {
        }
    }
}
