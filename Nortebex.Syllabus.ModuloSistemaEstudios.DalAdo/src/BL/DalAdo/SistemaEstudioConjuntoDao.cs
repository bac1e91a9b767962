/*
 * Maps the study-system set entity to its stored procedures. The constructor names the insert,
 * update, delete and list procedures. LoadFields copies a result row into the object, and
 * CommonSaveParameters supplies the value written on save.
 */
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloSistemaEstudios.BL;
using Csla.Data;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL.DalAdo
{
    public class SistemaEstudioConjuntoDao : GenericDaoBase
    {
        public SistemaEstudioConjuntoDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("csg_");
            SetAddProcedureName("PKG_SGA_CONJUNTO_SEG.PRC_INS_CONJUNTO_SEG");
            SetUpdateProcedureName("PKG_SGA_CONJUNTO_SEG.PRC_ACT_CONJUNTO_SEG");
            SetDeleteProcedureName("PKG_SGA_CONJUNTO_SEG.PRC_ELI_CONJUNTO_SEG");
            RegisterQuery<SistemaEstudioConjunto>("PKG_SGA_CONJUNTO_SEG.PRC_LIST_CONJUNTO_SEG");
        }


        #region [Independientes]

        void LoadFields(SafeDataReader sdr, SistemaEstudioConjunto obj) {
            obj.Nombre = sdr.GetString("csg_nombre");
            // Convert.ToInt32 is used instead of a typed getter, so whatever numeric type the
            // provider returns for the column converts to int.
            obj.VersionRegistro = Convert.ToInt32(sdr.GetValue("csg_version_registro"));
        }

        void CommonSaveParameters(SistemaEstudioConjunto obj, IDbCommand comando)
        {
            // Only the name is sent on save. VersionRegistro is read back by LoadFields but is not
            // passed here.
            _db.AddParameterWithValue(comando, "ec_nombre", obj.Nombre);
        }
        #endregion

    }
}
