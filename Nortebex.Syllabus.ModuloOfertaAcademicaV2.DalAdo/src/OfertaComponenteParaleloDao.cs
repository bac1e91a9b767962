/*
 * Loads a course-offer parallel as a three-level tree: the parallel row, its parts, and each
 * part's schedule details. The constructor ties each level's type to its query. The parallel and
 * part loaders each call FindByCriteria for the level below. They pass the parent's id in a
 * SingleCriteria, whose Value AddCriteriaParameters sends as en_id. One parallel therefore costs
 * one parts query plus one detail query per part.
 */
using System;
using System.Data;
using System.Linq;
using Csla;
using Csla.Data;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL;

namespace Nortebex.Syllabus.ModuloOfertaAcademicaV2.DalAdo
{
    /// <summary>
    /// Paralelo de la oferta de un componente con sus partes (docente, aula y sede asignados) y los
    /// días y horas de cada parte. Cada fila de las tres consultas lleva ocp_id, el paralelo.
    /// </summary>
    public class OfertaComponenteParaleloDao : GenericDaoBase
    {
        public OfertaComponenteParaleloDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("ocp_");
            RegisterQuery<OfertaComponenteParaleloInfo>("PKG_SGA_OFERTA_COMP_PARALELO.PRC_OBT_OFERTA_COMP_PARALELO");
            RegisterQuery<SingleCriteria<ComponenteParaleloParteInfo, int>>("PKG_SGA_OFERTA_COMP_PARALELO.PRC_OBT_PARALELO_PARTES");
            RegisterQuery<SingleCriteria<DocenteHorarioDetalleInfo, int>>("PKG_SGA_OFERTA_COMP_PARALELO.PRC_OBT_PARTE_HORARIOS");
        }

        /// <summary>
        /// Child objects are created through the ICreateObject service from the service locator
        /// because their constructors are private. That service must be registered for any load
        /// here to work.
        /// </summary>
        private static T Crear<T>()
        {
            return ServiceLocator.Current.GetInstance<ICreateObject>().CreateInstance<T>();
        }

        private void LoadFields(SafeDataReader sdr, OfertaComponenteParaleloInfo item)
        {
            // The parallel number is read from ocp_paralelo, while the id used to fetch the parts
            // is ocp_id, a different column.
            item.ParaleloId = Convert.ToInt32(sdr.GetValue("ocp_paralelo"));
            // The offer of a single component integrates no other component.
            item.EtiquetaOfertaComponente = Crear<EtiquetaOfertaComponenteInfo>();
            item.Partes = FindByCriteria<ComponenteParaleloParteInfo>(
                new SingleCriteria<ComponenteParaleloParteInfo, int>(Convert.ToInt32(sdr.GetValue("ocp_id")))).ToList();
        }

        private void LoadFields(SafeDataReader sdr, ComponenteParaleloParteInfo item)
        {
            item.ParteId = Convert.ToInt32(sdr.GetValue("ppa_id"));
            item.ParteNombre = sdr.GetString("ppa_nombre");

            var horarioGestion = Crear<HorarioGestionAcademicaInfo>();
            horarioGestion.DocenteNombres = sdr.GetString("docente_nombres");
            horarioGestion.AulaNombre = sdr.GetString("aul_nombre");
            horarioGestion.CentroUniversitarioNombre = sdr.GetString("cen_nombre");
            // Every part gets a schedule object here, so Horario is not null after this load. Its
            // validity flag is true only when ppa_vigente is exactly "S".
            horarioGestion.Horario = Crear<DocenteHorarioInfo>();
            horarioGestion.Horario.Vigente = sdr.GetString("ppa_vigente") == "S";
            // The details are looked up by the part id read above, so ParteId must be set before
            // this call.
            horarioGestion.Horario.DetallesHorario = FindByCriteria<DocenteHorarioDetalleInfo>(
                new SingleCriteria<DocenteHorarioDetalleInfo, int>(item.ParteId)).ToList();
            item.HorarioGestionAcademica = horarioGestion;
        }

        private void LoadFields(SafeDataReader sdr, DocenteHorarioDetalleInfo item)
        {
            item.Vigente = sdr.GetString("pho_vigente") == "S";
            item.DiaNombre = sdr.GetString("pho_dia");
            // SafeDataReader.GetDateTime returns DateTime.MinValue for a null column, so a missing
            // date or hour arrives as MinValue, not null.
            item.FechaInicio = sdr.GetDateTime("pho_fecha_inicio");
            item.FechaFin = sdr.GetDateTime("pho_fecha_fin");
            item.HoraInicio = sdr.GetDateTime("pho_hora_inicio");
            item.HoraFin = sdr.GetDateTime("pho_hora_fin");
        }

        private void AddCriteriaParameters(SingleCriteria<ComponenteParaleloParteInfo, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.Value);
        }

        private void AddCriteriaParameters(SingleCriteria<DocenteHorarioDetalleInfo, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.Value);
        }
    }
}
