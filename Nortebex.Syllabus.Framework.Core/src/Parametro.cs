/*
 * Editable root business object for one system parameter. Its seven values are CSLA-registered
 * properties read and written through GetProperty and SetProperty. It has only a private
 * constructor and no factory methods, so creating and saving it are left to the data portal and
 * the factory named in the ObjectFactory attribute.
 */
using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Parámetro editable del sistema.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=Parametro;Assembly=Nortebex.Syllabus.Framework.Core")]
    public class Parametro : SyEditableRootBase<Parametro>
    {
        #region Propiedades

        /// <summary>
        /// Each PropertyInfo takes its property's name from the lambda, so renaming a property
        /// keeps its registration in step.
        /// </summary>
        private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(c => c.Codigo);
        private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(c => c.Nombre);
        private static PropertyInfo<string> DescripcionProperty = RegisterProperty<string>(c => c.Descripcion);
        private static PropertyInfo<string> ValorProperty = RegisterProperty<string>(c => c.Valor);
        private static PropertyInfo<int> TipoDatoIdProperty = RegisterProperty<int>(c => c.TipoDatoId);
        private static PropertyInfo<int> CategoriaIdProperty = RegisterProperty<int>(c => c.CategoriaId);
        private static PropertyInfo<bool> EsEditableProperty = RegisterProperty<bool>(c => c.EsEditable);

        public string Codigo
        {
            get { return GetProperty(CodigoProperty); }
            // Writing through SetProperty, not a plain field, marks the object changed and runs
            // its rules, which an editable root needs before it is saved.
            set { SetProperty(CodigoProperty, value); }
        }

        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }

        public string Descripcion
        {
            get { return GetProperty(DescripcionProperty); }
            set { SetProperty(DescripcionProperty, value); }
        }

        /// <summary>
        /// Valor del parámetro guardado como texto.
        /// </summary>
        public string Valor
        {
            // Valor stays text whatever TipoDatoId says. ParametroInfo.GetValor converts it on
            // read with the invariant culture, so "3.5" read as a double gives 3.5 on any server
            // culture.
            get { return GetProperty(ValorProperty); }
            set { SetProperty(ValorProperty, value); }
        }

        public int TipoDatoId
        {
            get { return GetProperty(TipoDatoIdProperty); }
            set { SetProperty(TipoDatoIdProperty, value); }
        }

        public int CategoriaId
        {
            get { return GetProperty(CategoriaIdProperty); }
            set { SetProperty(CategoriaIdProperty, value); }
        }

        /// <summary>
        /// Indica si el parámetro puede ser modificado.
        /// </summary>
        public bool EsEditable
        {
            // EsEditable is an ordinary settable flag, and nothing in this class stops Valor from
            // changing when it is false.
            get { return GetProperty(EsEditableProperty); }
            set { SetProperty(EsEditableProperty, value); }
        }

        #endregion

        /// <summary>
        /// Private, so callers cannot construct it directly and must get instances through the data
        /// portal.
        /// </summary>
        private Parametro()
        {
        }
    }
}
