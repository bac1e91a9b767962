/*
 * Read-only summary of one building, with its administrator and site both as Ids and as names. It
 * is loaded from a reader row and its properties can only be set inside this assembly.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Server;
using Csla.Data;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=EdificioInfo;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class EdificioInfo : SyReadOnlyChildBase<EdificioInfo>
    {
        #region atributos

        public String Nombre { get; internal set; }
        public Int32 AdministradorId { get; internal set; }
        public Int32 NumeroEdificio { get; internal set; }
        public Int32 NumeroAula { get; internal set; }
        public Int32 NumeroPisos { get; internal set; }
        public Int32 SedeId { get; internal set; }
        public String NombreAdministrador { get; internal set; }
        public String NombreSede { get; internal set; }
        
        #endregion

        internal static EdificioInfo GetEdificioInfo(SafeDataReader childData)
        {
            // Child fetch from the current row of childData, so the caller positions the reader.
            return DataPortal.FetchChild<EdificioInfo>(childData);
        }

        private EdificioInfo() 
        { /* Require use of factory methods */ }
    }
}
