using System;

using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Recupera el siguiente valor de una secuencia
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=GetSecuenciaCmd;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class GetSecuenciaCmd : SyCommandBase<GetSecuenciaCmd>
    {
        #region Metodos Estáticos

        /// <summary>
        /// Ejecuta el comando para obtener la siguiente secuencia
        /// </summary>
        /// <param name="nombre">Nombre de la secuencia</param>
        /// <returns>Próximo número que esta en la secuencia</returns>
        public static int Execute(string nombre)
        {
            var cmd = new GetSecuenciaCmd(nombre);
            // The portal returns a new instance, so the reassignment is needed to read the result
            // filled on the server side.
            cmd = Csla.DataPortal.Execute<GetSecuenciaCmd>(cmd);
            return cmd.Result;
        }
        #endregion

        #region Propiedades

        /// <summary>
        /// Internal so the server-side object factory in the same assembly can set it; it stays 0
        /// until the command runs.
        /// </summary>
        internal int _result;

        internal string _nombre;        

        #endregion


        /// <summary>
        /// Constructor privado para obtener la siguiente secuencia
        /// </summary>
        private GetSecuenciaCmd(string nombre)
        {
            _nombre = nombre;            
        }

        /// <summary>
        /// Número de la secuencia
        /// </summary>
        public int Result
        {
            get
            {
                return _result;
            }
        }
    }
}
