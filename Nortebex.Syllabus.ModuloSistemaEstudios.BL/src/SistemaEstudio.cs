/*
 * Holds an editable study system as a root object with its code, name, creation and expiry dates,
 * and the ids of its approval form and group type. Each value is a CSLA managed property,
 * registered once for the type and read and written through GetProperty and SetProperty, so every
 * change goes through the framework's tracking and rules. The ObjectFactory attribute sends data
 * portal calls for this type to the factory object it names, and the private constructor leaves
 * creation to that path.
 */
using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Sistema de estudios editable, con su forma de aprobación y su tipo de grupo; sus conjuntos
    /// son SistemaEstudioConjuntos.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=SistemaEstudio;Assembly=Nortebex.Syllabus.ModuloSistemaEstudios.BL")]
    public class SistemaEstudio : SyEditableRootBase<SistemaEstudio>
    {
        #region Propiedades

        /// <summary>
        /// The lambda only names the property for registration; registration runs once for the
        /// type, and each instance keeps its own value under this key.
        /// </summary>
        private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(e => e.Codigo);
        public string Codigo
        {
            get { return GetProperty(CodigoProperty); }
            set { SetProperty(CodigoProperty, value); }
        }

        private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(e => e.Nombre);
        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }

        /// <summary>
        /// Both dates are plain DateTime values, so a date that was never set reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        private static PropertyInfo<DateTime> FechaCreacionProperty = RegisterProperty<DateTime>(e => e.FechaCreacion);
        public DateTime FechaCreacion
        {
            get { return GetProperty(FechaCreacionProperty); }
            set { SetProperty(FechaCreacionProperty, value); }
        }

        private static PropertyInfo<DateTime> FechaCaducidadProperty = RegisterProperty<DateTime>(e => e.FechaCaducidad);
        public DateTime FechaCaducidad
        {
            get { return GetProperty(FechaCaducidadProperty); }
            set { SetProperty(FechaCaducidadProperty, value); }
        }

        /// <summary>
        /// These ids are non-nullable ints, so an id that was never set reads as 0.
        /// </summary>
        private static PropertyInfo<int> FormasAprobacionIdProperty = RegisterProperty<int>(e => e.FormasAprobacionId);
        public int FormasAprobacionId
        {
            get { return GetProperty(FormasAprobacionIdProperty); }
            set { SetProperty(FormasAprobacionIdProperty, value); }
        }

        private static PropertyInfo<int> TipoGrupoIdProperty = RegisterProperty<int>(e => e.TipoGrupoId);
        public int TipoGrupoId
        {
            get { return GetProperty(TipoGrupoIdProperty); }
            set { SetProperty(TipoGrupoIdProperty, value); }
        }

        #endregion

        /// <summary>
        /// The constructor is private so that instances come from the data portal, which builds
        /// them through reflection.
        /// </summary>
        private SistemaEstudio()
        { /* require use of factory methods */ }
    }
}
