/*
 * Reads offered academic programs together with their modality, academic unit, level, training
 * area and study system. The two criteria types go to different procedures: the offered search
 * adds an academic period to the id and code, while the basic search sends only the id and code.
 * Rows map into ProgramaAcademicoOfertadoSimpleInfo through LoadFields.
 */
using Csla;
using Csla.Data;
using System;
using System.Data;
using System.Text;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Framework.Common.Util;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class ProgramaAcademicoOfertadoSimpleDao:GenericDaoBase
    {
        
            #region Constructor

            /// <summary>
            /// Constructor de la clase
            /// </summary>
            /// <param name="db"></param>
            public ProgramaAcademicoOfertadoSimpleDao(IDatabase db)
                : base(db)
            {
                this.SetParameterPrefix("pra_");


                this.RegisterQuery<ProgramaAcademicoOfertadoCriteria>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_OBT_PROGRACADOFER");
                // The basic search has no period filter, so its parameter builder below binds only
                // the id and code.
                this.RegisterQuery<ProgramaAcademicoBasicoCriteria>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_OBT_PRG_ACADEMICOS");
            }

            #endregion

            #region Metodos
            private void AddCriteriaParameters(ProgramaAcademicoOfertadoCriteria criteria, IDbCommand comando)
            {
                _db.AddParameterWithValue(comando, "en_id", criteria.Id);
                _db.AddParameterWithValue(comando, "ec_codigo", criteria.Codigo);
                _db.AddParameterWithValue(comando, "en_pac_id", criteria.PeriodoAcademicoId);

            }
            private void AddCriteriaParameters(ProgramaAcademicoBasicoCriteria criteria, IDbCommand comando)
            {
                _db.AddParameterWithValue(comando, "en_id", criteria.Id);
                _db.AddParameterWithValue(comando, "ec_codigo", criteria.Codigo);

            }
            private void LoadFields(SafeDataReader sdr, ProgramaAcademicoOfertadoSimpleInfo item)
            {
                item.ModalidadId = Convert.ToInt32(sdr.GetValue("mod_id"));
                item.Modalidad = sdr.GetString("mod_nombre");
                item.UnidadAcademicaId = Convert.ToInt32(sdr.GetValue("uop_id"));
                item.UnidadAcademica = sdr.GetString("uop_nombre");
                item.NivelAcademico = sdr.GetString("nac_nombre");
                item.NivelAcademicoId = Convert.ToInt32(sdr.GetValue("nac_id"));
                item.AreaFormacion = sdr.GetString("area_formacion_nombre");
                // The training area id goes through Convertir.ToIntNullable instead of
                // Convert.ToInt32, the only id in this mapping read that way. The other id columns
                // must be non-null numbers.
                item.AreaFormacionId = Convertir.ToIntNullable(sdr.GetValue("area_formacion"));                          
                item.SistemaEstudio = sdr.GetString("sie_nombre");
                // SistemaEstudioId is a string taken from sie_codigo, so the study system is
                // identified by its code, not by a number.
                item.SistemaEstudioId = sdr.GetString("sie_codigo");                
                item.Codigo = sdr.GetString("pra_codigo");
                item.Nombre = sdr.GetString("pra_nombre");                
            }

            #endregion
    }
}
