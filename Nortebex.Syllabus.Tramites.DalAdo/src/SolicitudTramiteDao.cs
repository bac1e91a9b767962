/*
 * Maps trámite requests and their attached files to procedures of one database package. Each DAO's
 * constructor gives GenericDaoBase a parameter prefix and the insert, update, delete and query
 * procedures. LoadFields copies one reader row into a business object, and CommonSaveParameters
 * adds the object's values to a command as named parameters.
 */
using System;
using System.Data;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Tramites.BL;

namespace Nortebex.Syllabus.Tramites.DalAdo
{
    #region SOLICITUD TRAMITE

    /// <summary>
    /// Solicitudes de trámite académico; sus archivos los guarda <see cref="SolicitudTramiteArchivoDao"/>.
    /// </summary>
    public class SolicitudTramiteDao : GenericDaoBase
    {
        public SolicitudTramiteDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("sot_");
            SetAddProcedureName("PKG_SGA_SOLICITUD_TRAMITE.PRC_INS_SOLICITUD_TRAMITE");
            SetUpdateProcedureName("PKG_SGA_SOLICITUD_TRAMITE.PRC_ACT_SOLICITUD_TRAMITE");
            SetDeleteProcedureName("PKG_SGA_SOLICITUD_TRAMITE.PRC_ELI_SOLICITUD_TRAMITE");
            // The query is registered for SolicitudTramite. The file DAO below registers its own
            // type against another procedure of the same package.
            RegisterQuery<SolicitudTramite>("PKG_SGA_SOLICITUD_TRAMITE.PRC_OBT_SOLICITUD_TRAMITE");
        }

        private void LoadFields(SafeDataReader sdr, SolicitudTramite obj)
        {
            // Convert maps any numeric column type to int. A value outside the Int32 range throws
            // OverflowException.
            obj.Numero = Convert.ToInt32(sdr.GetValue("sot_numero"));
            obj.TramiteAcademicoId = Convert.ToInt32(sdr.GetValue("tac_id"));
        }

        private void CommonSaveParameters(SolicitudTramite obj, IDbCommand comando)
        {
            // Numeric parameters use the en_ prefix and text parameters use ec_, the same as in
            // the file DAO.
            _db.AddParameterWithValue(comando, "en_numero", obj.Numero);
            _db.AddParameterWithValue(comando, "en_tac_id", obj.TramiteAcademicoId);
        }
    }

    #endregion

    #region SOLICITUD TRAMITE ARCHIVO

    /// <summary>
    /// Archivos adjuntos de una solicitud de trámite (la lista y cada archivo).
    /// </summary>
    public class SolicitudTramiteArchivoDao : GenericDaoBase
    {
        public SolicitudTramiteArchivoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("sta_");
            SetAddProcedureName("PKG_SGA_SOLICITUD_TRAMITE.PRC_INS_SOL_TRAMITE_ARCHIVO");
            SetUpdateProcedureName("PKG_SGA_SOLICITUD_TRAMITE.PRC_ACT_SOL_TRAMITE_ARCHIVO");
            SetDeleteProcedureName("PKG_SGA_SOLICITUD_TRAMITE.PRC_ELI_SOL_TRAMITE_ARCHIVO");
            // The files of one request are asked for with its id as "en_padre_id".
            RegisterQuery<SolicitudTramiteArchivo>("PKG_SGA_SOLICITUD_TRAMITE.PRC_OBT_SOL_TRAMITE_ARCHIVOS");
        }

        private void LoadFields(SafeDataReader sdr, SolicitudTramiteArchivo obj)
        {
            // SafeDataReader.GetString turns a null column into an empty string, so Url reads as
            // empty rather than null for a file not yet in final storage.
            obj.NombreArchivo = sdr.GetString("sta_nombre_archivo");
            // The length is read as long, so a file size above the Int32 range still fits.
            obj.LongitudContenido = Convert.ToInt64(sdr.GetValue("sta_longitud"));
            obj.Url = sdr.GetString("sta_url");
        }

        private void CommonSaveParameters(SolicitudTramiteArchivo obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_nombre_archivo", obj.NombreArchivo);
            _db.AddParameterWithValue(comando, "en_longitud", obj.LongitudContenido);
            // Url is passed as it stands, so it is empty while the file is only in temporary
            // storage.
            _db.AddParameterWithValue(comando, "ec_url", obj.Url);
        }
    }

    #endregion
}
