/*
 * Looks up people for user queries through PKG_SGA_USUARIO_CONSULTA. A basic criterion
 * (identification type and number) reaches the single-record procedure, while an advanced
 * criterion (user, role and four name parts) and a role-only list criterion both reach the plural
 * procedure. The entity type itself is bound to the by-id procedure. Each criterion has its own
 * AddCriteriaParameters overload, and two LoadFields overloads copy rows onto UsuarioConsultaInfo
 * or, with role id and name added, onto UsuarioConsultaaInfo.
 */
using Csla.Data;
using System;
using System.Data;
using System.Text;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using CommonServiceLocator;
using Csla;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Framework.Common.Util;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
  public class UsuarioConsultaDao : GenericDaoBase
  {
    public UsuarioConsultaDao(IDatabase db)
      : base(db)
    {
      SetParameterPrefix("ent_");

      SetAddProcedureName("Constantes.PRC_INS_...");
      SetUpdateProcedureName("Constantes.PRC_ACT_...");
      SetDeleteProcedureName("Constantes.PRC_ELI_...");

      RegisterQuery<UsuarioConsultaCriterioBasico>("PKG_SGA_USUARIO_CONSULTA.PRC_OBT_USUARIO_CONSULTA");
      RegisterQuery<UsuarioConsultaCriterioAvanzado>("PKG_SGA_USUARIO_CONSULTA.PRC_OBT_USUARIO_CONSULTAS");
      RegisterQuery<UsuarioConsultaInfo>("PKG_SGA_USUARIO_CONSULTA.PRC_OBT_USUARIO_CONSULTA_ID");
      // The list criterion and the advanced criterion share PRC_OBT_USUARIO_CONSULTAS, but the
      // list form sends only en_rol, so the procedure receives different parameter sets from the
      // two.
      RegisterQuery<SingleCriteria<UsuarioConsultaList, int>>("PKG_SGA_USUARIO_CONSULTA.PRC_OBT_USUARIO_CONSULTAS");
    }
    
    protected void AddCriteriaParameters(UsuarioConsultaCriterioBasico criteria, IDbCommand comando)
    {
      // Identification type and number make up the whole basic criterion; no role is sent.
      _db.AddParameterWithValue(comando, "en_tipo_id", criteria.TipoIdentificacionId);
      _db.AddParameterWithValue(comando, "ec_identificacion", criteria.Identificacion);
    }

    protected void AddCriteriaParameters(UsuarioConsultaCriterioAvanzado criteria, IDbCommand comando)
    {
      _db.AddParameterWithValue(comando, "ec_usuario", criteria.Usuario);
      _db.AddParameterWithValue(comando, "en_rol", criteria.RolId);
      _db.AddParameterWithValue(comando, "ec_primer_nombre", criteria.PrimerNombre);
      _db.AddParameterWithValue(comando, "ec_segundo_nombre", criteria.SegundoNombre);
      _db.AddParameterWithValue(comando, "ec_primer_apellido", criteria.PrimerApellido);
      _db.AddParameterWithValue(comando, "ec_segundo_apellido", criteria.SegundoApellido);
    }

    /// <summary>
    /// Los usuarios que tienen el rol dado, sin paginar.
    /// </summary>
    protected void AddCriteriaParameters(SingleCriteria<UsuarioConsultaList, int> criteria, IDbCommand comando)
    {
      _db.AddParameterWithValue(comando, "en_rol", criteria.Value);
    }

    private void LoadFields(SafeDataReader sdr, UsuarioConsultaInfo obj)
    {
      obj.Identificacion = sdr.GetString("ent_identificacion");
      obj.TipoIdentificacionId = Convert.ToInt32(sdr.GetValue("tipo_identificacion_id"));
      obj.TipoIdentificacionNombre = sdr.GetString("tipo_identificador");
      // Usuario is filled from the same ent_identificacion column as Identificacion, so the two
      // properties hold the same value.
      obj.Usuario = sdr.GetString("ent_identificacion");
      obj.PrimerNombre = sdr.GetString("per_primer_nombre");
      obj.SegundoNombre = sdr.GetString("per_segundo_nombre");
      obj.PrimerApellido = sdr.GetString("per_primer_apellido");
      obj.SegundoApellido = sdr.GetString("per_segundo_apellido");
      // Set only when a row is copied, which marks the object as filled from the database.
      obj.Encontrado = true;
    }

    private void LoadFields(SafeDataReader sdr, UsuarioConsultaaInfo obj)
    {
      obj.Identificacion = sdr.GetString("ent_identificacion");
      obj.TipoIdentificacionId = Convert.ToInt32(sdr.GetValue("tipo_identificacion_id"));
      obj.TipoIdentificacionNombre = sdr.GetString("tipo_identificador");
      obj.Usuario = sdr.GetString("ent_identificacion");
      // Only this overload reads rol_id and rol_nombre, so the rows it receives must carry those
      // columns.
      obj.RolId = Convert.ToInt32(sdr.GetValue("rol_id"));
      obj.RolNombre = sdr.GetString("rol_nombre");
      obj.PrimerNombre = sdr.GetString("per_primer_nombre");                                    
      obj.SegundoNombre = sdr.GetString("per_segundo_nombre");                                   
      obj.PrimerApellido = sdr.GetString("per_primer_apellido");                                 
      obj.SegundoApellido = sdr.GetString("per_segundo_apellido");
      obj.Encontrado = true; ;
    }
  }
}
