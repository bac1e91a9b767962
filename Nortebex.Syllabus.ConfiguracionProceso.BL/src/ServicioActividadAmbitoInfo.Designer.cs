using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
	[ObjectFactory("Object=ServicioActividadAmbitoInfo;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class ServicioActividadAmbitoInfo : SyReadOnlyChildBase<ServicioActividadAmbitoInfo>
    {
		public string Codigo { get; internal set; }		
		public string Nombre { get; internal set; }		
		public int VariableNegocioId { get; internal set; }		
		public string OrigenDato { get; internal set; }		
		public int Orden { get; internal set; }		
		public string UserControlCodigo { get; internal set; }		
		public bool IsValidOrigenDato { get; internal set; }		
		public int TipoDatoId { get; internal set; }        
		public string TipoDatoCodigo { get; internal set; }
        public string TipoDatoCodigoToHtml
        {
            get
            {

                string codigo = (this.TipoDatoCodigo).ToUpper();
                string color = "back";
                switch (this.TipoDatoCodigo.ToUpper().Trim())
                {
                    case "ENTRADA":
                        color = "blue";
                        break;
                    case "SALIDA":
                        color = "green";
                        break;

                }
                codigo = string.Format("<span style='color: {1};'><b>{0}</b></span>", codigo, color);
                return codigo;
            }
        }

        #region CSLA Factory Methods
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ServicioActividadAmbitoInfo"/>
        /// </summary>
        private ServicioActividadAmbitoInfo() { /* Para restringir el uso para que no pueda crear una nueva instancia a el metodo estatico Get. */ }

        internal static ServicioActividadAmbitoInfo Get(SafeDataReader childData)
        {
            return DataPortal.FetchChild<ServicioActividadAmbitoInfo>(childData);
		}
        #endregion
    }
}
