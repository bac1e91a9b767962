/*
 * An editable child row of socio-economic data that holds three CSLA-registered integers: TipoId,
 * SubtipoId and ValorEstimado. Unlike the InfSEItems list that holds these rows, it has no
 * ObjectFactory attribute. Equality uses SubtipoId alone, so within a list two rows with the same
 * subtype count as the same item.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Exceptions;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Validation;
using Csla.Data;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    public class InfSEItem : SyEditableChildBase<InfSEItem>, IVersionable
    {
        private static PropertyInfo<int> TipoIdProperty = RegisterProperty<int>(p => p.TipoId);
        public int TipoId
        {
            get { return GetProperty(TipoIdProperty); }
            set { SetProperty(TipoIdProperty, value); }
        }

        private static PropertyInfo<int> SubtipoIdProperty = RegisterProperty<int>(p => p.SubtipoId);
        public int SubtipoId
        {
            get { return GetProperty(SubtipoIdProperty); }
            set { SetProperty(SubtipoIdProperty, value); }
        }

        private static PropertyInfo<int> ValorEstimadoProperty = RegisterProperty<int>(p => p.ValorEstimado);
        public int ValorEstimado
        {
            get { return GetProperty(ValorEstimadoProperty); }
            set { SetProperty(ValorEstimadoProperty, value); }
        }

        /// <summary>
        /// Only SubtipoId decides equality. A row with TipoId 1, SubtipoId 5 equals a row with
        /// TipoId 2, SubtipoId 5. other must not be null.
        /// </summary>
        public override bool Equals(InfSEItem other)
        {
            return this.SubtipoId == other.SubtipoId;
        }

        /// <summary>
        /// Hashes the same field that Equals compares, so equal rows always share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SubtipoId.GetHashCode();
        }

        #region ctr
        private InfSEItem() { /* require use of factory methods */ }
        #endregion

        #region Factory Methods

        public static InfSEItem NewInfSEItem()
        {
            return DataPortal.CreateChild<InfSEItem>();
        }

        /// <summary>
        /// Internal, so rows are read from a SafeDataReader only by code in this assembly.
        /// </summary>
        internal static InfSEItem GetInfSEItem(SafeDataReader sdr)
        {
            return DataPortal.FetchChild<InfSEItem>(sdr);
        }

        #endregion        

        #region Implementacion de la interfaz IVersionable
        /// <summary>
        /// Plain auto-property for IVersionable, kept outside the CSLA field manager.
        /// </summary>
        public int VersionRegistro { get; set; }
        #endregion
    }
}
