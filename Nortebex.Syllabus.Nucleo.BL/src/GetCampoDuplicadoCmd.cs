/*
 * Asks the data layer whether a value already exists in a given table column and returns a
 * yes-or-no answer. Execute builds the command from the three inputs, sends it through the data
 * portal, and reads Result from the instance the portal hands back.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Common;
using Csla.Serialization;
using Csla.Validation;
using Csla.Server;
using System.Xml.Serialization;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Determina si un campo en una tabla est&#225; duplicado
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=GetCampoDuplicadoCmd;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class GetCampoDuplicadoCmd : SyCommandBase<GetCampoDuplicadoCmd>
    {
        internal string _tabla;
        internal string _columna;
        internal object _valor;
        /// <summary>
        /// Starts as true, so Result stays true unless the executing side sets it to false.
        /// </summary>
        internal bool _result = true;

        /// <summary>
        /// Ejecuta el comando CSLA
        /// </summary>
        public static bool Execute(string tabla, string columna, object valor)
        {
            GetCampoDuplicadoCmd command = new GetCampoDuplicadoCmd(tabla, columna, valor);
            // The portal may return a different object, so the local variable is replaced and
            // Result is read from what came back.
            command = Csla.DataPortal.Execute<GetCampoDuplicadoCmd>(command);
            return command.Result;
        }

        /// <summary>
        /// Being private, the constructor makes the static Execute the only way to run the command
        /// from outside the class.
        /// </summary>
        private GetCampoDuplicadoCmd(string tabla, string columna, object valor)
        {
            _tabla = tabla;
            _columna = columna;
            _valor = valor;
        }
        /// <summary>
        /// resultado
        /// </summary>
        public bool Result
        {
            get
            {
                return _result;
            }
        }
    }
}
