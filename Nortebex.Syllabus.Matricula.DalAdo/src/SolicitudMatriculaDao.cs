using System;
using System.Linq;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Matricula.BL;
using Nortebex.Syllabus.ModuloSistemaEstudios.BL;

namespace Nortebex.Syllabus.Matricula.DalAdo
{
    /// <summary>
    /// Solicitudes de matrícula: el sistema de estudio de su programa y los componentes obligatorios
    /// bloqueados por impedimentos.
    /// </summary>
    public class SolicitudMatriculaDao : GenericDaoBase
    {
        public SolicitudMatriculaDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("smt_");
            RegisterQuery<SolicitudMatricula>("PKG_SGA_SOLICITUD_MATRICULA.PRC_OBT_SOLICITUD_MATRICULA");
        }

        private void LoadFields(SafeDataReader sdr, SolicitudMatricula obj)
        {
            obj.EnteId = Convert.ToInt32(sdr.GetValue("smt_ent_id"));
            obj.ProgramaAcademicoId = Convert.ToInt32(sdr.GetValue("smt_pra_id"));
            obj.SistemaEstudio = SistemaEstudioSimpleInfo.GetSistemaEstudioSimpleInfo(Convert.ToInt32(sdr.GetValue("sie_id")));
            // The blocked components come as one comma-separated list of ids.
            obj.ComponentesConImpedimentos = sdr.GetString("componentes_impedidos")
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
        }
    }
}
