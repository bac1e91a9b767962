using System;
using System.Text;
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    /// <summary>
    /// Reads an employee's work-history rows for a parent id.
    /// </summary>
    public class EmpleadoInformacionLaboralDao : GenericDaoBase
    {
        public EmpleadoInformacionLaboralDao(IDatabase db)
            : base(db)
        {
            
            SetParameterPrefix("inl_");//nuevo prefijo de la tabla

            // Lists the history rows for the id passed in SingleCriteria.
            RegisterQuery<SingleCriteria<EmpleadoInformacionLaboralList, int>>( "PKG_SGA_EMPLEADO.PRC_OBT_EMPL_INF_LABORAL");//empleado Info laboral

        } //constructor



        #region Metodos auxiliares

        private void AddCriteriaParameters(SingleCriteria<EmpleadoInformacionLaboralList, int> criteria, IDbCommand comando)
        {
            // The criteria value is passed as the parent record id.
            _db.AddParameterWithValue(comando, "en_padre_id", criteria.Value);
        }

        #endregion
        #region Metodos Load
        private void LoadFields(SafeDataReader sdr, EmpleadoInformacionLaboralInfo obj)
        {

            //Entidad inl
            obj.Dependencia = sdr.GetString("inl_nombre_empresa");
            obj.Cargo = sdr.GetString("inl_cargo");
            // Years of service counts whole years: a 2019-12-01 to 2020-01-31 span gives "0". A
            // job still held has no end date, which reads as DateTime.MinValue, and counts up to
            // today.
            DateTime fechaFin = sdr.GetDateTime("inl_fecha_fin");
            if (fechaFin == DateTime.MinValue) fechaFin = DateTime.Today;
            obj.AnosServicio = new DiferenciaFechas(sdr.GetDateTime("inl_fecha_inicio"), fechaFin).Years.ToString();
            obj.JornadaLaboral = sdr.GetString("inl_jornada_laboral");
            

        }
        #endregion


    } 

}
