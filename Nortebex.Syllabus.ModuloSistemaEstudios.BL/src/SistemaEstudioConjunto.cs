using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Conjunto de grupos de un sistema de estudios; hijo de SistemaEstudioConjuntos.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=SistemaEstudioConjunto;Assembly=Nortebex.Syllabus.ModuloSistemaEstudios.BL")]
    public class SistemaEstudioConjunto : SyEditableChildBase<SistemaEstudioConjunto>
    {
        #region Propiedades

        /// <summary>
        /// El Id temporal (negativo) solo se asigna mientras el conjunto es nuevo.
        /// </summary>
        public void setNewId(int identificador)
        {
            if (IsNew)
            {
                Id = identificador;
            }
        }

        private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(e => e.Nombre);
        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }

        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(e => e.VersionRegistro);
        public int VersionRegistro
        {
            get { return GetProperty(VersionRegistroProperty); }
            set { SetProperty(VersionRegistroProperty, value); }
        }

        #endregion

        #region Métodos de negocio base

        /// <summary>
        /// Dos conjuntos son el mismo si tienen el mismo nombre, así que la lista no admite nombres
        /// repetidos.
        /// </summary>
        public override bool Equals(SistemaEstudioConjunto other)
        {
            return string.Equals(ReadProperty(NombreProperty), other.ReadProperty(NombreProperty));
        }

        public override int GetHashCode()
        {
            return (ReadProperty(NombreProperty) ?? string.Empty).GetHashCode();
        }

        #endregion

        private SistemaEstudioConjunto()
        { /* require use of factory methods */ }
    }
}
