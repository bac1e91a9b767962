using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Ámbitos de una actividad del calendario (<see cref="CalendarioActividad"/>). Recorrerla da
    /// los ámbitos actuales; guarda además los ámbitos leídos de la base de datos que se quitaron,
    /// para que el guardado de la actividad los elimine.
    /// </summary>
    [Serializable]
    public class CalendarioActividadAmbitos : IEnumerable<CalendarioActividadAmbito>
    {
        private readonly List<CalendarioActividadAmbito> _ambitos = new List<CalendarioActividadAmbito>();
        private readonly List<CalendarioActividadAmbito> _eliminados = new List<CalendarioActividadAmbito>();
        private readonly List<CalendarioActividadAmbito> _items = new List<CalendarioActividadAmbito>();

        /// <summary>
        /// Ámbitos que se envían al guardar: los actuales seguidos de los eliminados, cada uno con
        /// su operación. Los arma <see cref="Merge"/>.
        /// </summary>
        internal List<CalendarioActividadAmbito> Items
        {
            get { return _items; }
        }

        /// <summary>
        /// Agrega un ámbito nuevo a la actividad.
        /// </summary>
        public void Add(CalendarioActividadAmbito ambito)
        {
            Add(ambito, Operacion.Nuevo);
        }

        /// <summary>
        /// Agrega un ámbito con la operación dada (<see cref="Operacion.EstadoOriginal"/> para los
        /// que se leen de la base de datos).
        /// </summary>
        internal void Add(CalendarioActividadAmbito ambito, Operacion operacion)
        {
            ambito.Operacion = operacion;
            _ambitos.Add(ambito);
        }

        /// <summary>
        /// Quita un ámbito de la actividad. Un ámbito nuevo simplemente desaparece; uno guardado
        /// queda marcado como <see cref="Operacion.Eliminado"/> para el guardado.
        /// </summary>
        /// <returns>False si el ámbito no estaba en la actividad.</returns>
        public bool Remove(CalendarioActividadAmbito ambito)
        {
            if (!_ambitos.Remove(ambito))
            {
                return false;
            }
            if (ambito.Operacion != Operacion.Nuevo)
            {
                ambito.Operacion = Operacion.Eliminado;
                _eliminados.Add(ambito);
            }
            return true;
        }

        /// <summary>
        /// Quita todos los ámbitos de la actividad, como <see cref="Remove"/> con cada uno.
        /// </summary>
        public void Clear()
        {
            foreach (var ambito in _ambitos.ToList())
            {
                Remove(ambito);
            }
        }

        /// <summary>
        /// Mezcla los cambios pendientes antes de guardar: un ámbito nuevo con la misma variable de
        /// negocio y el mismo valor que uno eliminado es ese mismo ámbito elegido otra vez, así que
        /// se conserva el guardado (con su Id y su versión) en lugar de eliminarlo e insertarlo de
        /// nuevo. Deja en <see cref="Items"/> los ámbitos actuales seguidos de los eliminados.
        /// </summary>
        /// <summary>
        /// Verdadero si se agregó o quitó algún ámbito desde que se leyeron.
        /// </summary>
        internal bool Modificados
        {
            get { return _eliminados.Count > 0 || _ambitos.Any(a => a.Operacion == Operacion.Nuevo); }
        }

        internal void Merge()
        {
            for (int i = 0; i < _ambitos.Count; i++)
            {
                var nuevo = _ambitos[i];
                if (nuevo.Operacion != Operacion.Nuevo)
                {
                    continue;
                }
                var guardado = _eliminados.FirstOrDefault(e => e.VariableNegocioId == nuevo.VariableNegocioId && e.Valor == nuevo.Valor);
                if (guardado != null)
                {
                    _eliminados.Remove(guardado);
                    guardado.Operacion = Operacion.EstadoOriginal;
                    _ambitos[i] = guardado;
                }
            }
            _items.Clear();
            _items.AddRange(_ambitos);
            _items.AddRange(_eliminados);
        }

        public IEnumerator<CalendarioActividadAmbito> GetEnumerator()
        {
            return _ambitos.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
