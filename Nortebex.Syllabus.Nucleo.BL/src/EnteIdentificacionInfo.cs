using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Core;
using Csla.Serialization;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Fecha de creación : 16/01/2012 1:39
    ///
    /// Clase que servirá como contenedor de los datos para la clase -> EnteIdentificacion, y que permitirá facilitar la comunicación con la
    /// capa de acceso a datos para el CRUD de las entidades que representa.
    ///
    /// </summary>
    [Serializable]
    public class EnteIdentificacionInfo : ReadOnlyBase<EnteIdentificacionInfo>
    {
        #region Campos estáticos
        private static PropertyInfo<int> IdProperty = RegisterProperty<int>(p => p.Id);
        private static PropertyInfo<string> IdentificacionProperty = RegisterProperty<string>(p => p.Identificacion);
        private static PropertyInfo<string> TipoIdentificacionProperty = RegisterProperty<string>(p => p.TipoIdentificacion);
        #endregion

        #region Propiedades
        public int Id
        {
            get { return GetProperty(IdProperty); }
        }

        public string Identificacion
        {
            get { return GetProperty(IdentificacionProperty); }
        }

        public string TipoIdentificacion
        {
            get { return GetProperty(TipoIdentificacionProperty); }
        }

        #endregion

      
        #region Factory Methods

        /// <summary>
        /// Runs as a child fetch, so it is meant to be called while a parent object is loading.
        /// </summary>
        internal static EnteIdentificacionInfo GetEnteIdentificacionInfo(object childData)
        {
            return DataPortal.FetchChild<EnteIdentificacionInfo>(childData);
        }

        #endregion

        #region Constructores

        private EnteIdentificacionInfo()
        { }
                


        /// <summary>
        /// This does not read childData, so Id, Identificacion and TipoIdentificacion keep their
        /// default values.
        /// </summary>
        private void Child_Fetch(object childData)
        {
        }

        #endregion
    }
}
