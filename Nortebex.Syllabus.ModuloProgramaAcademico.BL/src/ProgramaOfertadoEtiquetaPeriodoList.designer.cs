using System;
using Csla;
using Csla.Server;
using Csla.Data;
using Csla.Core;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    /// <summary>
    /// Lista de programas académicos ofertados en base a Ofertas por Etiquetas
    /// </summary>
    /// 
    /// <remarks>
    /// Los métodos o atributos identificados con el comentario 
    /// "Auto-generated" FUERON generados automáticamente y pueden ser sobreescritos
    /// cuando se re-genera la clase proxy. Para evitar sobreescrituras de métodos o atributos usados
    /// en la clase proxy, coloque la lógica dentro de la sección 'Restore Methods'
    /// inicializada en lo últimos de esta clase o use la lógica de buscar/reemplazar antes de la 
    /// regeneración del proxy.
    /// </remarks>
    /// <see cref="ProgramaOfertadoEtiquetaPeriodoInfo"/>
    [Serializable()]
    [ObjectFactory("Object=ProgramaOfertadoEtiquetaPeriodoList;Assembly=Nortebex.Syllabus.ModuloProgramaAcademico.BL")]
    public partial class ProgramaOfertadoEtiquetaPeriodoList : Nortebex.Syllabus.Framework.Csla.Base.SyReadOnlyRootListBase<ProgramaOfertadoEtiquetaPeriodoList, ProgramaOfertadoEtiquetaPeriodoInfo>, Nortebex.Syllabus.Framework.Csla.Base.IAuthorized
    {
        #region Factory Methods
        /// <summary>
        /// Factory method. Loads a <see cref="ProgramaOfertadoEtiquetaPeriodoList"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="ProgramaOfertadoEtiquetaPeriodoList"/> collection.</returns>
        /// <remarks>Auto-generated. This version of Get() takes a single <see cref="int"/> as parameter.</remarks>
        public static ProgramaOfertadoEtiquetaPeriodoList Get(int filter)
		{
			return DataPortal.Fetch<ProgramaOfertadoEtiquetaPeriodoList>(new SingleCriteria<ProgramaOfertadoEtiquetaPeriodoList, int>(filter));
		}
        
        
        /// <summary>
        /// Factory method. Loads a <see cref="ProgramaOfertadoEtiquetaPeriodoList"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="ProgramaOfertadoEtiquetaPeriodoList"/> collection.</returns>
        /// <remarks>Auto-generated. This version of Get() takes a <see cref="ProgramaAcademicoOfertadoCriteria"/> as parameter.</remarks>
        public static ProgramaOfertadoEtiquetaPeriodoList Get(ProgramaAcademicoOfertadoCriteria criteria)
        {
            if (criteria == null)
                throw new ArgumentNullException(Recursos.BL.Mensajes.CriteriaNula);
            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());

            // The list is fetched whole, so its total is its own count.
            var lista = DataPortal.Fetch<ProgramaOfertadoEtiquetaPeriodoList>(criteria);
            lista.TotalResultSetCount = lista.Count;
            return lista;
        }

      /// <summary>
        /// Factory method. Loads a <see cref="ProgramaOfertadoEtiquetaPeriodoList"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="ProgramaOfertadoEtiquetaPeriodoList"/> collection.</returns>
        /// <remarks>Auto-generated. This version of Get() takes a <see cref="ProgramaAcademicoVigenteCriteria"/> as parameter.</remarks>
        public static ProgramaOfertadoEtiquetaPeriodoList Get(ProgramaAcademicoVigenteCriteria criteria)
        {
            if (criteria == null)
                throw new ArgumentNullException(Recursos.BL.Mensajes.CriteriaNula);
            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());

            // The list is fetched whole, so its total is its own count.
            var lista = DataPortal.Fetch<ProgramaOfertadoEtiquetaPeriodoList>(criteria);
            lista.TotalResultSetCount = lista.Count;
            return lista;
        }

        private ProgramaOfertadoEtiquetaPeriodoList()
        {
        }

        #endregion

        /// <summary>
        /// Devuelve el total de registros de la tabla en la BDD
        /// </summary>
        public int TotalResultSetCount { get; set; }
    }
}
