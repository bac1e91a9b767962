using System;
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Ubicación (orden) de un atributo configurable dentro de su grupo de datos; hijo de
    /// <see cref="AtributoUbicaciones"/>.
    /// </summary>
    [Serializable]
    public class AtributoUbicacion : BusinessBase<AtributoUbicacion>
    {
        #region // Definición Propiedades //
        private static PropertyInfo<int> IdProperty = RegisterProperty<int>(p => p.Id);
        private static PropertyInfo<int> OrdenProperty = RegisterProperty<int>(p => p.Orden);

        /// <summary>
        /// Identificador del atributo configurable (campo extendido).
        /// </summary>
        public int Id
        {
            get { return GetProperty(IdProperty); }
        }

        /// <summary>
        /// Posición del atributo en su grupo de datos.
        /// </summary>
        public int Orden
        {
            get { return GetProperty(OrdenProperty); }
            set { SetProperty(OrdenProperty, value); }
        }
        #endregion

        #region // Fetch //

        internal static AtributoUbicacion GetAtributoUbicacion(SafeDataReader sfd)
        {
            return DataPortal.FetchChild<AtributoUbicacion>(sfd);
        }

        private AtributoUbicacion()
        {
        }

        private void Child_Fetch(SafeDataReader sfd)
        {
            LoadProperty(IdProperty, Convert.ToInt32(sfd.GetValue("cae_id")));
            LoadProperty(OrdenProperty, Convert.ToInt32(sfd.GetValue("cae_orden")));
        }

        #endregion

        #region // Update //

        /// <summary>
        /// Guarda el nuevo orden del atributo; solo se llama cuando el orden cambió.
        /// </summary>
        private void Child_Update()
        {
            using (var session = DatabaseFactory.CreateDatabase())
            {
                using (var spCommand = session.CreateSPCommand("PKG_ADM_CAMPO_EXTENDIDO.PRC_ACT_UBICACION"))
                {
                    session.AddParameterWithValue(spCommand, "en_cae_id", ReadProperty(IdProperty));
                    session.AddParameterWithValue(spCommand, "en_orden", ReadProperty(OrdenProperty));
                    session.AddParameterWithValue(spCommand, "en_sesion_id", SyllabusApplication.Instance().GetCurrentSessionId());

                    session.ExecuteNonQuery(spCommand);
                }
            }
        }

        #endregion
    }
}
