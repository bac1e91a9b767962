using System;

using Nortebex.Syllabus.Framework.Dal;
using System.Data;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Represents the read only list of TipoDato items.
    /// </summary>
    [Serializable()]
    public class TipoDatoList : ReadOnlyListBase<TipoDatoList, TipoDatoInfo>
    {

        /// <summary>
        /// Static method that returns a read only list of TipoDato elements
        /// </summary>
        public static TipoDatoList GetTipoDatoList()
        {
            return DataPortal.Fetch<TipoDatoList>();
        }

        /// <summary>
        /// Constructor by default
        /// </summary>
        private TipoDatoList()
        { /* Prevent direct creation */ }

        /// <summary>
        /// Method that creates the list of TipoDato objects
        /// </summary>
        private void DataPortal_Fetch()
        {
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;

            // The connection is disposed at the end of the block, after every row has been read
            // into a child object.
            using (var database = DatabaseFactory.CreateDatabase())
            {
                var cmd = database.CreateSPCommand("PKG_ADM_CATALOGO.PRC_OBT_ITEMS_CATALOGO");
                // The catalog code picks which catalog the shared procedure returns; these rows
                // become the data types.
                database.AddParameterWithValue(cmd, "ec_cat_codigo", "ATRTIPODAT");
                database.AddParameter(cmd, "sq_resultados", DbType.Object, ParameterDirection.Output);
                // A null reader is treated as no rows, so the list comes back empty rather than
                // throwing.
                using (var dataReader = database.ExecuteSafeDataReader(cmd))
                    while (dataReader != null && dataReader.Read())
                        this.Add(TipoDatoInfo.GetTipoDatoInfo(dataReader));

            }

            // The list is locked again only after loading, so callers cannot add or remove items.
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }
}
