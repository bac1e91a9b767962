using System;
using System.Data;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Csla;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
  /// <summary>
  /// Implementacion de acceso a datos de la entidad ViviendaServicio
  /// </summary>
  public class ViviendaServicioDao : GenericDaoBase
  {
    public ViviendaServicioDao(IDatabase db)
        : base(db)
    {
      SetParameterPrefix("ivi_");

      // Housing service rows are saved through the information-housing package procedures.
      SetAddProcedureName("PKG_SGA_INF_VIVIENDA.PRC_INS_INF_VIVIENDA");
      SetUpdateProcedureName("PKG_SGA_INF_VIVIENDA.PRC_ACT_INF_VIVIENDA");
      SetDeleteProcedureName("PKG_SGA_INF_VIVIENDA.PRC_ELI_INF_VIVIENDA");

      // The list procedure is keyed by the ViviendaServicio type.
      RegisterQuery<ViviendaServicio>("PKG_SGA_INF_VIVIENDA.PRC_LIST_INF_VIVIENDA");
    }

    #region "Agregar parámetros"

    /// <summary>
    /// Agrega los parámetros de entrada del objeto a ser invocado
    /// </summary>
    private void CommonSaveParameters(ViviendaServicio obj, IDbCommand comando)
    {
      // Insert and update send the same two values, since both extra-parameter methods add
      // nothing.
      _db.AddParameterWithValue(comando, "en_ivi_tipo", obj.TipoViviendaId);
      _db.AddParameterWithValue(comando, "en_ivi_servicio", obj.ServicioId);
    }

    /// <summary>
    /// Agrega parámetros para procedimiento de actualizacion
    /// </summary>
    private void AddUpdateParameters(ViviendaServicio obj, IDbCommand comando)
    {
    }

    /// <summary>
    /// Agrega parámetros para procedimiento de insersion
    /// </summary>
    private void AddInsertParameters(ViviendaServicio obj, IDbCommand comando)
    {
    }
    #endregion

    /// <summary>
    /// Carga los campos del lector del procedimiento
    /// </summary>
    private void LoadFields(Csla.Data.SafeDataReader sdr, ViviendaServicio item)
    {
      // Only the service id is loaded. Convert.ToInt32 throws if "ivi_servicio" is DBNull.
      item.ServicioId = Convert.ToInt32(sdr.GetValue("ivi_servicio"));
    }
  }
}
