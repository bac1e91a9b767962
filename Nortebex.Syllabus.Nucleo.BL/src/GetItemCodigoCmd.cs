using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using System.Data.SqlClient;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Este comando nos permite obtener el codigo de un item del catalogo 
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=GetItemCodigoCmd;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class GetItemCodigoCmd: SyCommandBase<GetItemCodigoCmd>
    {
        #region "Variables privadas"
        /// <summary>
        /// Internal so the factory that runs the command can read the id and fill the result.
        /// </summary>
        internal int _itemId;
        internal ItemCatalogoInfo _result;
        #endregion

        #region "Ejecución del comando"
        /// <summary>
        /// Indica si el usuario puede ejecutar o no el comando
        /// </summary>
        /// <returns></returns>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// Ejecuta el comando
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public static ItemCatalogoInfo Execute(int itemId)
        {
            GetItemCodigoCmd siCommand = new GetItemCodigoCmd(itemId);
            siCommand = DataPortal.Execute<GetItemCodigoCmd>(siCommand);
            // The id is set after the data portal call because the returned command is a copy and
            // the result object is replaced on the way back.
            siCommand._result.Id = itemId;
            // When the fetch found no name, the id as text stands in for both name and code, e.g.
            // item 42 gets Nombre "42" and Codigo "42". A null name does not match this check.
            if (siCommand._result.Nombre == string.Empty)
            {
                siCommand._result.Nombre = itemId.ToString();
                siCommand._result.Codigo = itemId.ToString();
            }
            return siCommand.Result;
        }

        private GetItemCodigoCmd(int itemId)
        {
            _itemId = itemId;
            _result = new ItemCatalogoInfo();
        }
        #endregion

        #region Propiedades

        /// <summary>
        /// Código devuelto por la operación
        /// </summary>
        public ItemCatalogoInfo Result
        {
            get { return _result; }
        }
        #endregion
    }

    /// <summary>
    /// Este es el resultado de la obtención de codigo y nombre
    /// </summary>
    [Serializable()]
    public class ItemCatalogoInfo
    {
        /// <summary>
        /// Id del item consultado
        /// </summary>
        private int _id;

        /// <summary>
        /// Nombre del item consultado
        /// </summary>
        private string _nombre;

        /// <summary>
        /// Código del item consultado
        /// </summary>
        private string _codigo;
        /// <summary>
        /// Id del item consultado
        /// </summary>
        public int Id
        {
            get { return _id; }
            internal set { _id = value; }
        }

        /// <summary>
        /// Nombre personalizado por un elemento del catálogo
        /// </summary>
        public string Nombre
        {
            get { return _nombre; }
            internal set { _nombre = value; }
        }

        /// <summary>
        /// Código personalizado por un elemento del catálogo
        /// </summary>
        public string Codigo
        {
            get { return _codigo; }
            internal set { _codigo = value; }
        }
    }
}
