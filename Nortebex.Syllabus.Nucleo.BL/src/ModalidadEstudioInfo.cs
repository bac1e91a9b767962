using System;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// ModalidadEstudioInfo (dynamic root read only).<br/>
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=ModalidadEstudioInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ModalidadEstudioInfo : SyReadOnlyChildBase<ModalidadEstudioInfo>
    {
        #region Factory Methods
        /// <summary>
        /// Obtiene el identificador de un catalogo
        /// </summary>
        public Guid Guid { get; internal set; }
        /// <summary>
        /// Obtiene el codigo de un catalogo
        /// </summary>
        public String Codigo { get; internal set; }
        /// <summary>
        /// Obtiene el nombre de un catalogo
        /// </summary>
        public String Nombre { get; internal set; }
        /// <summary>
        /// Obtiene la descripicion de un catalogo
        /// </summary>
        public String Descripcion { get; internal set; }
        /// <summary>
        /// Obtiene la fecha de creacion de un catalogo
        /// </summary>
        public DateTime FechaCreacion { get; internal set; }


        /// <summary>
        /// Obtiene una instancia de <see cref="ModalidadEstudioInfo"/> para el guid de entrada
        /// </summary>
        public static ModalidadEstudioInfo Get(Guid guid)
        {
            // The factory can tell this root fetch by Guid apart from the child load below by its
            // criteria type.
            return DataPortal.Fetch<ModalidadEstudioInfo>(new SingleCriteria<ModalidadEstudioInfo, Guid>(guid));
        }

        /// <summary>
        /// Loads a <see cref="ModalidadEstudioInfo"/>Item object from the given rIdr.
        /// </summary>
        /// <param name="childData">rIdr reference.</param>
        internal static ModalidadEstudioInfo Get(SafeDataReader childData)
        {            
            // This overload takes a reader and serves the child load, which is used when the
            // object sits inside ModalidadEstudioList.
            return DataPortal.FetchChild<ModalidadEstudioInfo>(childData);
        }

        private ModalidadEstudioInfo()
        { /* Require use of factory methods */ }
        #endregion

    }
}
