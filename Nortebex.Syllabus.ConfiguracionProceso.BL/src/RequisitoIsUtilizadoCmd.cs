using System;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Data;
using Csla.Server;
using Csla.Validation;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    /// <summary>
    /// Comando para determinar si un requisito está configurado en una categoría o en un servicio
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=RequisitoIsUtilizadoCmd;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public partial class RequisitoIsUtilizadoCmd : SyCommandBase<RequisitoIsUtilizadoCmd>
    {
        #region Atributos

        /// <summary>
        /// Set by the server-side execution; read back through Result after the portal returns.
        /// </summary>
        internal bool _result;
        #endregion
        #region Constructor

        private RequisitoIsUtilizadoCmd()
        { }
        #endregion
        #region Propiedades


        /// <summary>
        /// Requirement id sent to the server.
        /// </summary>
        internal int Parametro { get; set; }
        #endregion

        #region Metodos
        #region Factory Methods

        /// <summary>
        /// Metodo estatico que ejecuta el comando
        /// </summary>
        /// <param name="requisitoId">Identificador del requisito a verificar</param>
        /// <returns></returns>
        public static bool Execute(int requisitoId)
        {
            var cmd = new RequisitoIsUtilizadoCmd();
            cmd.Parametro = requisitoId;
            cmd = DataPortal.Execute(cmd);
            return cmd.Result;
        }

        /// <summary>
        /// Obtiene el valor que indica si un requisito está configurado o no en una categoría o un servicio
        /// </summary>
        public bool Result
        {
            get { return _result; }
        }
        #endregion
        #endregion
    }
}
