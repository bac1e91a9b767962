using System;
using System.Collections.Generic;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL
{
    /// <summary>
    /// Paralelo de la oferta de un componente educativo, con sus partes y sus horarios.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=OfertaComponenteParaleloInfo;Assembly=Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL")]
    public class OfertaComponenteParaleloInfo : SyReadOnlyChildBase<OfertaComponenteParaleloInfo>
    {
        /// <summary>
        /// Etiqueta de la oferta del componente.
        /// </summary>
        public EtiquetaOfertaComponenteInfo EtiquetaOfertaComponente { get; internal set; }
        public int ParaleloId { get; internal set; }
        /// <summary>
        /// Partes del componente en el paralelo, una por horario.
        /// </summary>
        public List<ComponenteParaleloParteInfo> Partes { get; internal set; }

        /// <summary>
        /// Obtiene un paralelo con sus partes y horarios por su Id.
        /// </summary>
        public static OfertaComponenteParaleloInfo Get(int id)
        {
            return DataPortal.Fetch<OfertaComponenteParaleloInfo>(new SingleCriteria<OfertaComponenteParaleloInfo, int>(id));
        }

        private OfertaComponenteParaleloInfo()
        {
            Partes = new List<ComponenteParaleloParteInfo>();
        }
    }
}
