using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Obtiene la fecha y hora del servidor de base de datos.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=GetFechaSistemaCmd;Assembly=Nortebex.Syllabus.Framework.Core")]
    public class GetFechaSistemaCmd : SyCommandBase<GetFechaSistemaCmd>
    {
        /// <summary>
        /// Lo llena el acceso a datos al ejecutar el comando.
        /// </summary>
        internal DateTime _result;

        private GetFechaSistemaCmd() { }

        /// <summary>
        /// Ejecuta el comando y devuelve la fecha y hora del sistema.
        /// </summary>
        public static DateTime Execute()
        {
            GetFechaSistemaCmd cmd = DataPortal.Execute<GetFechaSistemaCmd>(new GetFechaSistemaCmd());
            return cmd._result;
        }
    }
}
