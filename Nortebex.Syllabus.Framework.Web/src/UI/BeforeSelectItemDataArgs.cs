namespace Nortebex.Syllabus.Framework.Web.UI
{
    /// <summary>
    /// Argumentos del evento previo a seleccionar el ítem encontrado por un buscador: el manejador
    /// puede impedir la selección poniendo Continua en false.
    /// </summary>
    public class BeforeSelectItemDataArgs
    {
        private bool _continua = true;
        public bool Continua
        {
            get { return _continua; }
            set { _continua = value; }
        }
        private object _item;
        public object Item
        {
            get { return _item; }
            set { _item = value; }
        }
    }
}
