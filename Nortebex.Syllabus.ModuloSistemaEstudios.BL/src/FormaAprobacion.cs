/*
 * Editable root for an approval form, holding its code, name and description plus the id and name
 * of its validation process. The ObjectFactory attribute routes its data-portal operations to the
 * named factory object. The private constructor leaves creation to that path.
 */
using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Forma de aprobación editable; cada una tiene un proceso de validación.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=FormaAprobacion;Assembly=Nortebex.Syllabus.ModuloSistemaEstudios.BL")]
    public class FormaAprobacion : SyEditableRootBase<FormaAprobacion>
    {
        #region Propiedades

        /// <summary>
        /// The lambda registration takes the property name from the expression, so a renamed
        /// property keeps its registration in step. GetProperty and SetProperty go through the CSLA
        /// field manager, which tracks changes.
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

        private static PropertyInfo<string> DescripcionProperty = RegisterProperty<string>(e => e.Descripcion);
        public string Descripcion
        {
            get { return GetProperty(DescripcionProperty); }
            set { SetProperty(DescripcionProperty, value); }
        }

        /// <summary>
        /// The validation process id and its name are stored as separate fields. Nothing here keeps
        /// them in step, so code that changes one should also set the other.
        /// </summary>
        private static PropertyInfo<int> ProcesoValidacionIdProperty = RegisterProperty<int>(e => e.ProcesoValidacionId);
        public int ProcesoValidacionId
        {
            get { return GetProperty(ProcesoValidacionIdProperty); }
            set { SetProperty(ProcesoValidacionIdProperty, value); }
        }

        private static PropertyInfo<string> ProcesoValidacionNombreProperty = RegisterProperty<string>(e => e.ProcesoValidacionNombre);
        public string ProcesoValidacionNombre
        {
            get { return GetProperty(ProcesoValidacionNombreProperty); }
            set { SetProperty(ProcesoValidacionNombreProperty, value); }
        }

        #endregion

        private FormaAprobacion()
        { /* require use of factory methods */ }
    }
}
