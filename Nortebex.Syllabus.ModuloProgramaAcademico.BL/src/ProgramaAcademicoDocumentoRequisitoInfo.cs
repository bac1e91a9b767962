using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Recursos.BL;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework;
using Csla.Data;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    /// <summary>
    /// Clase que maneja la información de Solicitudes de Documento de Requisitos Estudio
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ProgramaAcademicoDocumentoRequisitoInfo;Assembly=Nortebex.Syllabus.ModuloProgramaAcademico.BL")]
    public class ProgramaAcademicoDocumentoRequisitoInfo : SyReadOnlyChildBase<ProgramaAcademicoDocumentoRequisitoInfo>
    {
        public int TipoEntregaId { get; internal set; }
        public int RequisitoServicioId { get; internal set; }
        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }
        public int ProgramaAcademicoId { get; internal set; }
        public bool Obligatorio { get; internal set; }

        /// <summary>
        /// Recupera información de Solicitudes de Documento de Requisitos Estudio a partir de un Datareader
        /// </summary>
        /// <param name="childData">Datareader que contiene que contiene la información</param>
        /// <returns>Instancia de la clase ProgramaAcademicoDocumentoRequisitoInfo con los datos recuperados</returns>
        internal static ProgramaAcademicoDocumentoRequisitoInfo GetEstudioDocumentoRequisito(SafeDataReader childData)
        {
            return DataPortal.FetchChild<ProgramaAcademicoDocumentoRequisitoInfo>(childData);
        }

        private ProgramaAcademicoDocumentoRequisitoInfo()
        {
        }

    }
}
