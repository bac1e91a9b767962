/*
 * Looks up a person as a simple student record through two PKG_SGA_PERSONA procedures. A basic
 * criterion (role code, identification type and number) goes to PRC_OBT_PERSONA, and a role
 * criterion goes to PRC_OBT_PERSONAPORID. The matching AddCriteriaParameters overload fills the
 * command for each, and LoadFields copies the returned row onto an EstudianteSimpleInfo.
 */
using System;
using System.Data;
using System.Text;

using Csla.Data;

using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

using CommonServiceLocator;
using Nortebex.Syllabus.Nucleo.BL;
using Csla;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
  /// <summary>
  /// Implementacion de acceso a datos de la entidad EstudianteSimple
  /// </summary>
  public class EstudianteSimpleDao : GenericDaoBase
  {
    public EstudianteSimpleDao(IDatabase db)
      : base(db)
    {
      SetParameterPrefix("ent_");

      RegisterQuery<PersonaCriterioBasico>("PKG_SGA_PERSONA.PRC_OBT_PERSONA");
      RegisterQuery<PersonaCriterioRol>("PKG_SGA_PERSONA.PRC_OBT_PERSONAPORID");
    }

    private void LoadFields(SafeDataReader sdr, EstudianteSimpleInfo obj)
    {
      obj.Identificacion = sdr.GetString("ent_identificacion");
      // The row mixes column families: only the identification carries the ent_ prefix, the type
      // id has no prefix and the name parts use per_.
      obj.TipoIdentificacionId = Convert.ToInt32(sdr.GetValue("tipo_identificacion_id"));
      obj.PrimerNombre = sdr.GetString("per_primer_nombre");
      obj.SegundoNombre = sdr.GetString("per_segundo_nombre");
      obj.PrimerApellido = sdr.GetString("per_primer_apellido");
      obj.SegundoApellido = sdr.GetString("per_segundo_apellido");
      // Set only when a row is copied, which marks the object as filled from the database.
      obj.Encontrado = true ;
    }

    protected void AddCriteriaParameters(PersonaCriterioBasico criteria, IDbCommand comando)
    {
      _db.AddParameterWithValue(comando, "ec_rol_persona", criteria.CodigoRolPersona);
      _db.AddParameterWithValue(comando, "en_tipo_id", criteria.TipoIdentificacionId);
      _db.AddParameterWithValue(comando, "ec_identificacion", criteria.Identificacion);
    }

    private void AddCriteriaParameters(PersonaCriterioRol criteria, IDbCommand comando)
    {
      // PRC_OBT_PERSONAPORID receives the criterion's Identificacion as en_id and its role code as
      // en_rol_persona.
      _db.AddParameterWithValue(comando, "en_id", criteria.Identificacion);
      _db.AddParameterWithValue(comando, "en_rol_persona", criteria.CodigoRolPersona);
    }
  }
}
