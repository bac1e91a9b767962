/*
 * Represents one student-type entry in a requisito's student-type list: an editable child with a
 * student type id and a record version. New entries come from New. Saved entries are built by Get
 * from a data reader row through the data portal child fetch.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using System.Data.SqlClient;
using System.Reflection;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=RequisitoTipoEstudiante;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class RequisitoTipoEstudiante : SyEditableChildBase<RequisitoTipoEstudiante>, IVersionable
    {
        #region PropertyInfo

        /// <summary>
        /// The friendly name Tipo de Estudiante is the label that messages about this property
        /// show.
        /// </summary>
        private static PropertyInfo<int> TipoEstudianteIdProperty = RegisterProperty<int>(new PropertyInfo<int>("TipoEstudianteId", "Tipo de Estudiante"));
        public int TipoEstudianteId
        {
            get { return GetProperty<int>(TipoEstudianteIdProperty); }
            set { SetProperty<int>(TipoEstudianteIdProperty, value); }
        }

        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(new PropertyInfo<int>("VersionRegistro", "VersionRegistro"));
        public int VersionRegistro
        {
            get { return GetProperty<int>(VersionRegistroProperty); }
            set { SetProperty<int>(VersionRegistroProperty, value); }
        }
        #endregion

        #region Metodos

        public Requisito GetParent()
        {
            // Looks up the owning Requisito through GetForeParent on each call. The result is not
            // stored.
            return this.GetForeParent<Requisito>();
        }
        #endregion

        /// <summary>
        /// Only two new items compare equal, and only on the same student type, so duplicates are
        /// caught before saving.
        /// </summary>
        public override bool Equals(RequisitoTipoEstudiante other)
        {
            // Example: two new entries with TipoEstudianteId 4 are equal. A saved entry (IsNew
            // false) is never equal to anything, itself included, even when the ids match.
            return this.IsNew && other.IsNew && TipoEstudianteId == other.TipoEstudianteId;
        }

        public override int GetHashCode()
        {
            // Hashes by the inherited Id only, so TipoEstudianteId plays no part in the hash.
            return Id;
        }
        #region Factory Methods

        public static RequisitoTipoEstudiante New()
        {
            return DataPortal.Create<RequisitoTipoEstudiante>();
        }
        /// <summary>
        /// Internal, so only code in this assembly can build an entry from a reader.
        /// </summary>
        internal static RequisitoTipoEstudiante Get(SafeDataReader sdr)
        {
            return DataPortal.FetchChild<RequisitoTipoEstudiante>(sdr);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so entries come only from the data portal factories.
        /// </summary>
        private RequisitoTipoEstudiante()
        {
            // require use of factory methods
        }

        #endregion

    }
}
