/*
 * Editable root for a training axis with code, name, description and record version. Attribute
 * rules cover the required fields. One extra rule rejects a code that already exists in
 * TSGA_EJE_FORMACION, checked only while the object is new. Factory methods create, fetch by Id or
 * delete by Id through the data portal.
 */
using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
     [Serializable]
    [ObjectFactory("Object=EjeFormacion;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class EjeFormacion : SyEditableRootBase<EjeFormacion>, IVersionable
    {
        #region attributos

        private static readonly PropertyInfo<string> CodigoProperty = RegisterProperty<string>(p => p.Codigo);
        [Requerido, CodigoEntidad]
        public string Codigo
        {
            get { return GetProperty(CodigoProperty); }
            set { SetProperty(CodigoProperty, value); }
        }


        private static readonly PropertyInfo<string> NombreProperty = RegisterProperty<string>(p => p.Nombre);
        [Requerido, NombreEntidad]
        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }

        private static readonly PropertyInfo<string> DescripcionProperty = RegisterProperty<string>(p => p.Descripcion);
        /// <summary>
        /// Descripcion uses its own attribute, DescripcionEjeFormacion, rather than NombreEntidad.
        /// </summary>
        [DescripcionEjeFormacion, Requerido]
        public String Descripcion
        {
            get { return GetProperty(DescripcionProperty); }
            set { SetProperty(DescripcionProperty, value); }
        }

        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(p => p.VersionRegistro); 
        /// <summary>
        /// Unlike EdificioAula, VersionRegistro here carries Requerido.
        /// </summary>
        [Requerido]
        public int VersionRegistro
        {
            get { return GetProperty(VersionRegistroProperty); }
            set { SetProperty(VersionRegistroProperty, value); }
        }

        #endregion

        #region otros

        public static bool ExisteCodigo(string codigo)
        {
            // Returns true when codigo already appears in column eje_codigo of table
            // TSGA_EJE_FORMACION; it is public, so callers can check a code before editing.
            return GetCampoDuplicadoCmd.Execute("TSGA_EJE_FORMACION", "eje_codigo", codigo);
        }
        #endregion

        #region Reglas

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            ValidationRules.AddRule<EjeFormacion>(VerificarUnicoCodigo<EjeFormacion>, CodigoProperty);
        }

        /// <summary>
        /// Saved objects always pass. A new object fails with Mensajes.CodigoExiste when the code
        /// exists. There is no empty-code shortcut as in EdificioAula, so a null or empty code is
        /// still sent to ExisteCodigo.
        /// </summary>
        private static bool VerificarUnicoCodigo<T>(T target, Csla.Validation.RuleArgs e) where T : EjeFormacion
        {
            if (target.IsNew)
            {
                if (!ExisteCodigo(target.Codigo))
                    return true;
                e.Description = Mensajes.CodigoExiste;
                return false;
            }
            return true;
        }

        #endregion

        #region constructor
        private EjeFormacion()
        { /* Require use of factory methods */ }
        #endregion

        #region Factory methods

        public static EjeFormacion NewEjeFormacion()
        {
            return DataPortal.Create<EjeFormacion>();
        }

        public static EjeFormacion GetEjeFormacion(int id)
        {
            return DataPortal.Fetch<EjeFormacion>(new SingleCriteria<EjeFormacion, int>(id));
        }

        public static void DeleteEjeFormacion(int id)
        {
            // Deletes by Id directly, without loading the object first.
            DataPortal.Delete(new SingleCriteria<EjeFormacion, int>(id));
        }
        #endregion

    }
}
