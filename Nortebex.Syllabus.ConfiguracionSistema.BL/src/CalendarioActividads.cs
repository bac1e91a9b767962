using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Actividades de un calendario (lista editable de hijos <see cref="CalendarioActividad"/>). No
    /// admite dos actividades con la misma configuración.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=CalendarioActividads;Assembly=Nortebex.Syllabus.ConfiguracionSistema.BL")]
    public class CalendarioActividads : SyEditableChildListBase<CalendarioActividads, CalendarioActividad>
    {
        /// <summary>
        /// Agrega la actividad si la lista no tiene ya una con la misma configuración.
        /// </summary>
        /// <returns>Cadena vacía si la agregó; si no, el mensaje que explica por qué.</returns>
        public new string Add(CalendarioActividad actividad)
        {
            if (Contains(actividad))
            {
                return Mensajes.ConfiguracionExistente;
            }
            base.Add(actividad);
            return string.Empty;
        }

        /// <summary>
        /// Pone la actividad editada en el lugar de la que representa (la misma instancia, o la
        /// guardada con el mismo Id), si ninguna otra de la lista tiene su configuración.
        /// </summary>
        /// <returns>Cadena vacía si la reemplazó; si no, el mensaje que explica por qué.</returns>
        public string ReplaceItem(CalendarioActividad actividad)
        {
            int indice = -1;
            for (int i = 0; i < Count; i++)
            {
                if (ReferenceEquals(this[i], actividad) || (!actividad.IsNew && !this[i].IsNew && this[i].Id == actividad.Id))
                {
                    indice = i;
                    break;
                }
            }
            if (indice < 0)
            {
                return Mensajes.ConfiguracionTareaNoExiste;
            }
            for (int i = 0; i < Count; i++)
            {
                if (i != indice && this[i].Equals(actividad))
                {
                    return Mensajes.ConfiguracionExistente;
                }
            }
            if (!ReferenceEquals(this[indice], actividad))
            {
                this[indice] = actividad;
            }
            return string.Empty;
        }

        public static CalendarioActividads New()
        {
            return DataPortal.CreateChild<CalendarioActividads>();
        }

        /// <summary>
        /// Actividades guardadas del calendario.
        /// </summary>
        public static CalendarioActividads Get(Calendario padre)
        {
            return DataPortal.Fetch<CalendarioActividads>(new SingleCriteria<CalendarioActividads, int>(padre.Id));
        }

        private CalendarioActividads()
        { /* Require use of factory methods */ }
    }
}
