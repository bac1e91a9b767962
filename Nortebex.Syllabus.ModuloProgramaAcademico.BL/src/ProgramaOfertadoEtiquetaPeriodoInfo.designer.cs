using System;
using Csla;
using Csla.Data;
using Csla.Core;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    /// <summary>
    /// Datos del programa académico ofertado por etiquetas: Codigo, Nombre, Id de la oferta por etiqueta
    /// </summary>
    /// <remarks>
    /// Los métodos o atributos identificados con el comentario 
    /// "Auto-generated" FUERON generados automáticamente y pueden ser sobreescritos
    /// cuando se re-genera la clase proxy. Para evitar sobreescrituras de métodos o atributos usados
    /// en la clase proxy, coloque la lógica dentro de la sección 'Restore Methods'
    /// inicializada en lo últimos de esta clase o use la lógica de buscar/reemplazar antes de la 
    /// regeneración del proxy.
    /// </remarks>
	[Serializable()]
    [ObjectFactory("Object=ProgramaOfertadoEtiquetaPeriodoInfo;Assembly=Nortebex.Syllabus.ModuloProgramaAcademico.BL")]
    public partial class ProgramaOfertadoEtiquetaPeriodoInfo : SyReadOnlyChildBase<ProgramaOfertadoEtiquetaPeriodoInfo>
    {
        /// <summary>
        /// Codigo del programa académico.
        /// </summary>
        public string Codigo { get; set; }

        /// <summary>
        /// Nombre del programa académico.
        /// </summary>
        public string Nombre { get; set; }

        /// <summary>
        /// Identificador de la oferta por etiqueta.
        /// </summary>
        public int OfertaEtiquetaId { get; set; }

        #region Factory Methods
        internal static ProgramaOfertadoEtiquetaPeriodoInfo Get(SafeDataReader childData)
		{
			return DataPortal.FetchChild<ProgramaOfertadoEtiquetaPeriodoInfo>(childData);
		}

        private ProgramaOfertadoEtiquetaPeriodoInfo()
        {
        }
        #endregion

    }

} // Fin del namespace//
