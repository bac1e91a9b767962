using System;
using System.Globalization;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Parámetro del sistema de solo lectura, con su valor guardado como texto.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ParametroInfo;Assembly=Nortebex.Syllabus.Framework.Core")]
    public class ParametroInfo : SyReadOnlyChildBase<ParametroInfo>
    {
        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }
        public string Descripcion { get; internal set; }
        public string Categoria { get; internal set; }
        public string TipoDato { get; internal set; }
        public bool Editable { get; internal set; }

        /// <summary>
        /// Valor tal como está guardado; se lee convertido con GetParametro.
        /// </summary>
        internal string _valor;

        private ParametroInfo()
        { }

        /// <summary>
        /// Obtiene el valor del parámetro convertido al tipo pedido. Los booleanos se guardan como
        /// "S"/"N"; los demás tipos se convierten con la cultura invariante.
        /// </summary>
        /// <typeparam name="T">Tipo del valor</typeparam>
        /// <param name="codigo">Código del parámetro</param>
        /// <returns>El valor del parámetro.</returns>
        /// <exception cref="ParametroNoExistenteException">Si no existe un parámetro con el código.</exception>
        public static T GetParametro<T>(string codigo)
        {
            ParametroInfo parametro = DataPortal.Fetch<ParametroInfo>(new SingleCriteria<ParametroInfo, string>(codigo));
            if (parametro == null)
            {
                throw new ParametroNoExistenteException(string.Format("No existe el parámetro {0}", codigo), codigo);
            }
            return parametro.GetValor<T>();
        }

        /// <summary>
        /// El valor del parámetro convertido al tipo pedido, como en GetParametro.
        /// </summary>
        public T GetValor<T>()
        {
            if (typeof(T) == typeof(bool))
            {
                return (T)(object)UtilConvert.ToBool(_valor);
            }
            return (T)Convert.ChangeType(_valor, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
