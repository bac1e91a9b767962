/*
 * Asks through the CSLA data portal whether a permission exists for a given role, funcionalidad
 * and acción, each identified by a Guid, and returns the answer as a bool. Execute fills a command
 * with the three Guids and returns Result from the object the portal sends back.
 */
using System;
using Csla;
using Csla.Security;
using Csla.Server;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Serialization;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [NotAuthorize]
    [ObjectFactory("Object=ExistePermisoRolFunAccCmd;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ExistePermisoRolFunAccCmd : SyCommandBase<ExistePermisoRolFunAccCmd>
    {
        #region Declaraciones
        internal bool _result;
        #endregion

        #region Propiedades

        /// <summary>
        /// Internal, so only code in this assembly can read or set the three Guids.
        /// </summary>
        internal Guid rolGuid { get; set; }
        internal Guid funcionalidadGuid { get; set; }
        internal Guid accionGuid { get; set; }


        #endregion

        #region Constructores

        private ExistePermisoRolFunAccCmd() { }

        #endregion

        #region Propiedades Públicas

        public bool Result
        {
            get { return _result; }
        }

        #endregion

        #region Factory Methods

        public static bool Execute(Guid _rolGuid, Guid _funcionalidadGuid, Guid _accionGuid)
        {
            ExistePermisoRolFunAccCmd cmd = new ExistePermisoRolFunAccCmd()
            {
                accionGuid=_accionGuid,
                rolGuid=_rolGuid,
                funcionalidadGuid=_funcionalidadGuid
            };
            
            // Result is read from the returned command, not from the one built above.
            cmd = DataPortal.Execute(cmd);
            return cmd.Result;
        }

        #endregion

        
    }
}
