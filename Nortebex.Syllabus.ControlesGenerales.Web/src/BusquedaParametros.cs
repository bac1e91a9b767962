namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Almacena informaci&#243;n para poder buscar propiedades en el DOM del Cliente bajo parametros configurados
    /// </summary>
    public class BusquedaParametros
    {
        /// <summary>
        /// Variable privada Item
        /// </summary>
        private Ext.Net.Component _Item;

        /// <summary>
        /// Variable privada Parametro
        /// </summary>
        private string _Parametro;

        /// <summary>
        /// Item
        /// </summary>
        public Ext.Net.Component Item
        {
            get { return _Item; }
            set { _Item = value; }
        }

        /// <summary>
        /// Parametro
        /// </summary>
        public string Parametro
        {
            get { return _Parametro; }
            set { _Parametro = value; }
        }
        /// <summary>
        /// Almacena la cadena javascript donde inicia de acuerdo a una referencia de objeto.
        /// </summary>
        private string _Metodo = "getValue()";

        /// <summary>
        /// Almacena la cadena javascript donde inicia de acuerdo a una referencia de objeto.
        /// </summary>
        public string Metodo
        {
            get
            {
                return _Metodo;
            }
            set
            {
                _Metodo = value;
            }
        }

        /// <summary>
        /// Permite obtener la representacion de las propiedades extras que interactuan en el cliente para ese control con el store del grid
        /// </summary>
        /// <returns>El contenido de la clase</returns>
        public override string ToString()
        {
            // Produces a JavaScript read expression for the client, e.g. Item with ClientID
            // "txtNombre" and the default Metodo gives "txtNombre.getValue()". Item must be set,
            // or this throws a null reference.
            return string.Format("{0}.{1}", Item.ClientID, this.Metodo);
        }
    }

    /// <summary>
    /// Almacena informaci&#243;n para poder buscar propiedades en el DOM del Cliente bajo parametros configurados
    /// </summary>
    public class StoreParametros : BusquedaParametros
    {
        /// <summary>
        /// Permite obtener la representacion de las propiedades extras que interactuan en el cliente para ese control con el store del grid
        /// </summary>
        /// <returns>El contenido de la clase</returns>
        public override string ToString()
        {
            // Produces one "name:expression" entry of a JavaScript object literal, e.g.
            // "EnteId:txtEnte.getValue()", so Parametro must be a valid JavaScript key.
            return string.Format("{0}:{1}.{2}", Parametro, Item.ClientID, this.Metodo);
        }
    }

    /// <summary>
    /// Almacena informaci&#243;n
    /// </summary>
    public class BusquedaParametrosPersonalizado : StoreParametros
    {
        /// <summary>
        /// Almacena la función javascript executada cuando el control refresca
        /// </summary>
        private string _FuncionJavaScript = "";

        /// <summary>
        /// Almacena la función javascript executada cuando el control refresca
        /// </summary>
        public string FuncionJavaScript
        {
            get
            {
                return _FuncionJavaScript;
            }
            set
            {
                _FuncionJavaScript = value;
            }
        }

        /// <summary>
        /// Permite obtener la representacion de las propiedades extras que interactuan en el cliente para ese control con el store del grid
        /// </summary>
        /// <returns>El contenido de la clase</returns>
        public override string ToString()
        {
            // Item is not used here, so Item may stay null. The value comes from a named client
            // function called with no arguments, e.g. Parametro "EnteId" with FuncionJavaScript
            // "getEnte" gives "EnteId:getEnte()". An empty FuncionJavaScript would render
            // "EnteId:()", which is not valid script.
            return string.Format("{0}:{1}()", Parametro, FuncionJavaScript);
        }
    }
}
