using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Un grupo de un sistema de estudios, con su forma de selección y su conjunto. GrupoId es el
    /// id del registro del grupo en el sistema de estudios.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=SistemaEstudioGrupoInfo;Assembly=Nortebex.Syllabus.ModuloSistemaEstudios.BL")]
    public class SistemaEstudioGrupoInfo : SyReadOnlyChildBase<SistemaEstudioGrupoInfo>
    {
        public int GrupoId { get; internal set; }
        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }
        public string Descripcion { get; internal set; }
        public int EjeFormacionId { get; internal set; }
        public int GrupoPersonalizadoId { get; internal set; }
        public int FormaSeleccionId { get; internal set; }
        public string FormaSeleccionCodigo { get; internal set; }
        public string FormaSeleccionNombre { get; internal set; }
        public string Color { get; internal set; }
        public int ConjuntoId { get; internal set; }
        public string CojuntoNombre { get; internal set; }
        public int Porcentaje { get; internal set; }

        /// <summary>
        /// "Si" o "No".
        /// </summary>
        public string AgrupadoMatricula { get; internal set; }
        public Guid Guid { get; internal set; }

        private SistemaEstudioGrupoInfo()
        { /* require use of factory methods */ }
    }
}
