/*
 * Adds to PeriodoAcademicoDao the parameter binding and result reading for the verification
 * command PeriodoAcademicoCmd, registered in the constructor with PRC_VER_PER_ACADEMICO. It also
 * adds the row mapping for PeriodoAcademicoInfo. The verification writes a count to sn_resultado,
 * and LoadFields turns it into a boolean once the command has run.
 */
using System;
using System.Data;
using Csla.Data;
using Nortebex.Syllabus.ConfiguracionSistema.BL;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

namespace Nortebex.Syllabus.ConfiguracionSistema.DalAdo
{        
    //PeriodoAcademico
    /// <summary>
    ///   Clase parcial de la clase Periodo Academico, donde se encuentra todo lo referente 
    ///   a llamadas a procesos almancenados de la clase
    /// </summary> 
    partial class PeriodoAcademicoDao
    {
        //Llamador para el select
        #region Select method

        private void AddCriteriaParameters(PeriodoAcademicoCmd comand, IDbCommand comando)
        {
            // Parametro is sent as en_id.
            _db.AddParameterWithValue(comando, "en_id", comand.Parametro);            
            // This output must be declared before execution, or LoadFields has nothing to read.
            _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
        }
        #endregion


        /// <summary>
        /// Maps a period row that includes its state name (itc_nombre) and two GUIDs stored as
        /// text.
        /// </summary>
        private void LoadFields(SafeDataReader sdr,PeriodoAcademicoInfo item)
        {
            item.Id = Convert.ToInt32(sdr.GetValue("pac_id"));
            item.FechaDesde = sdr.GetDateTime("pac_fecha_inicio");
            item.FechaHasta = sdr.GetDateTime("pac_fecha_fin");
            item.Codigo = sdr.GetString("pac_codigo");
            item.Estado = Convert.ToInt32(sdr.GetValue("pac_estado"));
            item.Nombre = sdr.GetString("pac_nombre");
            item.EstadoNombre = sdr.GetString("itc_nombre");
            // Both GUIDs are stored as strings and converted with UtilConvert.StringToGuid, which
            // mirrors the GuidToString used when searching by GUID.
            item.Guid = UtilConvert.StringToGuid(sdr.GetString("pac_guid"));
            item.Descripcion = sdr.GetString("pac_descripcion");
            item.EstadoGuid = UtilConvert.StringToGuid(sdr.GetString("estadoguid"));
        }

        /// <summary>
        /// An output of 4 gives true. A value of 0, a negative or a non-numeric value such as
        /// DBNull ("") gives false.
        /// </summary>
        private void LoadFields(IDbCommand comando, PeriodoAcademicoCmd cmd)
        {
            var resultado = 0;
            int.TryParse(_db.GetOutputParameterValue(comando, "sn_resultado").ToString(), out resultado);
            cmd._result = resultado > 0;
        }
    }
}
