using System;
using System.Data;
using Csla;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Ubicaciones (orden) de los atributos configurables de un grupo de datos. Es hija de
    /// <see cref="AtributoConfiguracion"/>: cuando un atributo se crea, se mueve o se elimina, los
    /// demás del grupo se corren un lugar y se guardan con él.
    /// </summary>
    [Serializable]
    public class AtributoUbicaciones : BusinessListBase<AtributoUbicaciones, AtributoUbicacion>
    {
        #region // Fetch //

        /// <summary>
        /// Recupera las ubicaciones de los atributos del grupo de datos del criterio.
        /// </summary>
        public static AtributoUbicaciones GetAtributoUbicaciones(AtributoUbicacionesCriterio criterio)
        {
            return DataPortal.FetchChild<AtributoUbicaciones>(criterio);
        }

        private AtributoUbicaciones()
        {
        }

        private void Child_Fetch(AtributoUbicacionesCriterio criterio)
        {
            RaiseListChangedEvents = false;
            using (var session = DatabaseFactory.CreateDatabase())
            {
                using (var spCommand = session.CreateSPCommand("PKG_ADM_CAMPO_EXTENDIDO.PRC_OBT_UBICACIONES"))
                {
                    session.AddParameterWithValue(spCommand, "en_grupo_id", criterio.GrupoId);
                    session.AddParameter(spCommand, "sq_resultados", DbType.Object, ParameterDirection.Output);

                    using (var sfd = session.ExecuteSafeDataReader(spCommand))
                    {
                        while (sfd.Read())
                        {
                            Add(AtributoUbicacion.GetAtributoUbicacion(sfd));
                        }
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion

        #region // Ordenar //

        /// <summary>
        /// Hace lugar a un atributo nuevo en la posición <paramref name="orden"/>: los que estaban
        /// en ella o después bajan un lugar.
        /// </summary>
        public void OrdenarNuevo(int orden)
        {
            foreach (var ubicacion in this)
            {
                if (ubicacion.Orden >= orden)
                {
                    ubicacion.Orden++;
                }
            }
        }

        /// <summary>
        /// Mueve un atributo de la posición <paramref name="ordenAnterior"/> a
        /// <paramref name="ordenNuevo"/>: los que están entre las dos se corren un lugar hacia la
        /// posición que deja libre. El atributo movido no cambia aquí; su orden lo guarda él mismo.
        /// </summary>
        public void Ordenar(int ordenAnterior, int ordenNuevo)
        {
            foreach (var ubicacion in this)
            {
                if (ordenNuevo < ordenAnterior && ubicacion.Orden >= ordenNuevo && ubicacion.Orden < ordenAnterior)
                {
                    ubicacion.Orden++;
                }
                else if (ordenNuevo > ordenAnterior && ubicacion.Orden > ordenAnterior && ubicacion.Orden <= ordenNuevo)
                {
                    ubicacion.Orden--;
                }
            }
        }

        /// <summary>
        /// Cierra el lugar de un atributo eliminado de la posición <paramref name="orden"/>: los que
        /// estaban después suben un lugar.
        /// </summary>
        public void OrdenarEliminado(int orden)
        {
            foreach (var ubicacion in this)
            {
                if (ubicacion.Orden > orden)
                {
                    ubicacion.Orden--;
                }
            }
        }

        #endregion
    }
}
