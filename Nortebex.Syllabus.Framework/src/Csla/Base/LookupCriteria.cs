using System;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Encapsula los criterios de busqueda de los Lookups
    /// </summary>
    /// <typeparam name="T">Tipo de la entidad</typeparam>
    [Serializable]
    public class LookupCriteria<T> : global::Csla.CriteriaBase, ILookupCriteria
    {

        /// <summary>
        /// El código del elemento
        /// </summary>
        public string Codigo { get; private set; }

        /// <summary>
        /// Variable que determina si el clasificador NO Definido debe considerarse o no
        /// </summary>
        public bool SinNoDefinido { get; private set; }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="codigo">El código del clasificador</param>
        /// <param name="sinNoDefinido">Variable que determina si el clasificador NO Definido deberá ser considerado o no</param>
        public LookupCriteria(string codigo, bool sinNoDefinido = true)
            : base(typeof(T))
        {
            Codigo = codigo;
            SinNoDefinido = sinNoDefinido;
        }
    }
}
