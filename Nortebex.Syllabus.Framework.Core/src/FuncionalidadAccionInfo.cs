/*
 * Read-only child record that holds an action's identifiers, name and code. Instances are created
 * only through Get, which passes a data reader to the CSLA data portal's child fetch.
 */
namespace Nortebex.Syllabus.Framework.Core
{
    using System;
    using global::Csla;
    using Nortebex.Syllabus.Framework.Csla.Base;

    [Serializable]
    public class FuncionalidadAccionInfo : SyReadOnlyChildBase<FuncionalidadAccionInfo>
    {
        public Guid Guid { get; internal set; }
        public int AccionId { get; internal set; }		
	    public string Nombre { get; internal set; }		
	    public string Codigo { get; internal set; }		
	   
        /// <summary>
        /// Private so callers must go through Get and the data portal.
        /// </summary>
        private FuncionalidadAccionInfo()
        { }

        internal static FuncionalidadAccionInfo Get(global::Csla.Data.SafeDataReader childData)
        {
            return DataPortal.FetchChild<FuncionalidadAccionInfo>(childData);
        }
    }
}
