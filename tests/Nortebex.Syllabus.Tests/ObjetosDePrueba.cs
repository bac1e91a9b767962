/*
 * Defines minimal business objects on the framework's editable root, criteria, child and
 * child-list bases, so tests can exercise what those bases give every object. The root is created
 * through the data portal and runs that step locally, its fetch always fails with a concurrency
 * exception, and the child compares by its code.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Exceptions;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// Small business objects on the framework's own base classes, for the rules that every
    /// business object inherits.
    /// </summary>
    [Serializable]
    public class RaizDePrueba : SyEditableRootBase<RaizDePrueba>
    {
        /// <summary>
        /// Registers the managed field behind Nombre, and GetProperty and SetProperty read and
        /// write through it.
        /// </summary>
        private static readonly PropertyInfo<string> NombreProperty = RegisterProperty<string>(c => c.Nombre, "Nombre");

        [Requerido]
        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }

        public static RaizDePrueba Nueva()
        {
            return DataPortal.Create<RaizDePrueba>();
        }

        [RunLocal]
        protected override void DataPortal_Create()
        {
        }

        /// <summary>
        /// Any fetch by an integer criteria ends in this exception, whatever the key.
        /// </summary>
        private void DataPortal_Fetch(SingleCriteria<RaizDePrueba, int> criteria)
        {
            // A stored row whose version changed since it was read.
            throw new ConcurrenciaException("versión distinta");
        }
    }

    [Serializable]
    public class CriterioDePrueba : SyCriteriaBase<CriterioDePrueba>
    {
    }

    [Serializable]
    public class HijaDePrueba : SyEditableChildBase<HijaDePrueba>
    {
        public string Codigo { get; set; }

        public override bool Equals(HijaDePrueba other)
        {
            return Codigo == other.Codigo;
        }

        public override int GetHashCode()
        {
            return Codigo.GetHashCode();
        }
    }

    [Serializable]
    public class HijasDePrueba : SyEditableChildListBase<HijasDePrueba, HijaDePrueba>
    {
    }
}
