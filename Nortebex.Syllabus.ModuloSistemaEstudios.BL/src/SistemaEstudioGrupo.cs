/*
 * Represents one editable group inside a study system as a CSLA child object. It holds the group's
 * code, name, description, selection form, optional custom group and formation axis, percentage
 * value, color, enrollment grouping flag and record version, each as a managed property. Equals
 * and GetHashCode both look only at Codigo, so two groups with the same code count as the same
 * group wherever equality or hashing is used.
 */
using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Grupo editable de un sistema de estudios. El eje de formación y el grupo personalizado son
    /// opcionales (null).
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=SistemaEstudioGrupo;Assembly=Nortebex.Syllabus.ModuloSistemaEstudios.BL")]
    public class SistemaEstudioGrupo : SyEditableChildBase<SistemaEstudioGrupo>
    {
        #region Propiedades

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

        private static PropertyInfo<int> FormaSeleccionIdProperty = RegisterProperty<int>(e => e.FormaSeleccionId);
        public int FormaSeleccionId
        {
            get { return GetProperty(FormaSeleccionIdProperty); }
            set { SetProperty(FormaSeleccionIdProperty, value); }
        }

        /// <summary>
        /// Nullable: null means no custom group is linked. The non-nullable ids in this class read
        /// 0 when unset.
        /// </summary>
        private static PropertyInfo<int?> GrupoPersonalizadoIdProperty = RegisterProperty<int?>(e => e.GrupoPersonalizadoId);
        public int? GrupoPersonalizadoId
        {
            get { return GetProperty(GrupoPersonalizadoIdProperty); }
            set { SetProperty(GrupoPersonalizadoIdProperty, value); }
        }

        /// <summary>
        /// This is nullable like GrupoPersonalizadoId, so null here means no formation axis.
        /// </summary>
        private static PropertyInfo<int?> EjeFormacionIdProperty = RegisterProperty<int?>(e => e.EjeFormacionId);
        public int? EjeFormacionId
        {
            get { return GetProperty(EjeFormacionIdProperty); }
            set { SetProperty(EjeFormacionIdProperty, value); }
        }

        /// <summary>
        /// The percentage is stored as an int, so it holds whole numbers only. For example, 25
        /// means 25 percent, and 12.5 cannot be stored.
        /// </summary>
        private static PropertyInfo<int> ValorPorcentualProperty = RegisterProperty<int>(e => e.ValorPorcentual);
        public int ValorPorcentual
        {
            get { return GetProperty(ValorPorcentualProperty); }
            set { SetProperty(ValorPorcentualProperty, value); }
        }

        private static PropertyInfo<string> ColorProperty = RegisterProperty<string>(e => e.Color);
        public string Color
        {
            get { return GetProperty(ColorProperty); }
            set { SetProperty(ColorProperty, value); }
        }

        private static PropertyInfo<string> AgrupadoMatriculaProperty = RegisterProperty<string>(e => e.AgrupadoMatricula);
        /// <summary>
        /// "Si" o "No".
        /// </summary>
        public string AgrupadoMatricula
        {
            get { return GetProperty(AgrupadoMatriculaProperty); }
            set { SetProperty(AgrupadoMatriculaProperty, value); }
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
        /// Dos grupos son el mismo si tienen el mismo código.
        /// </summary>
        public override bool Equals(SistemaEstudioGrupo other)
        {
            // ReadProperty reads the codes without the authorization check that GetProperty makes,
            // so a comparison cannot be refused on those grounds. string.Equals is ordinal and
            // counts two null codes as equal, so two groups that both have no code compare equal.
            return string.Equals(ReadProperty(CodigoProperty), other.ReadProperty(CodigoProperty));
        }

        public override int GetHashCode()
        {
            // A null code hashes like string.Empty, so a group with no code and a group with code
            // "" share a hash, though Equals tells them apart. The hash follows Codigo, so
            // changing the code of a group already held in a hash-based set moves it out of reach.
            return (ReadProperty(CodigoProperty) ?? string.Empty).GetHashCode();
        }

        #endregion

        /// <summary>
        /// The constructor is private so that instances come through the data portal and the
        /// factory named above.
        /// </summary>
        private SistemaEstudioGrupo()
        { /* require use of factory methods */ }
    }
}
