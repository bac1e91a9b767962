/*
 * Holds one EstudianteFormaFinanciamiento entry as an editable CSLA child with a
 * FormaFinanciamientoId, an OtraFormaFinanciamiento text and a VersionRegistro number. The
 * properties are registered with CSLA, so reads and writes go through its field manager, change
 * tracking and rules. New instances come from DataPortal.Create, while existing ones are built
 * from a data-reader row through DataPortal.FetchChild. The private constructor leaves these two
 * factory methods as the only way in, and data portal work is routed to the object factory named
 * in the attribute.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    using System;

    using Csla;
    using Csla.Data;

    using Framework;
    using Framework.Csla.Base;
    using Framework.Validations;

    [Serializable()]
    [Csla.Server.ObjectFactory("Object=EstudianteFormaFinanciamiento;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class EstudianteFormaFinanciamiento : SyEditableChildBase<EstudianteFormaFinanciamiento>, IVersionable
    {
        #region Business Methods
        private static PropertyInfo<int> FormaFinanciamientoIdProperty = RegisterProperty<int>(c => c.FormaFinanciamientoId);
        public int FormaFinanciamientoId
        {
            get { return GetProperty<int>(FormaFinanciamientoIdProperty); }
            set { SetProperty<int>(FormaFinanciamientoIdProperty, value); }
        }

        private static PropertyInfo<string> OtraFormaFinanciamientoProperty = RegisterProperty<string>(c => c.OtraFormaFinanciamiento);
        [DescripcionEntidad()]
        public string OtraFormaFinanciamiento
        {
            get { return GetProperty<string>(OtraFormaFinanciamientoProperty); }
            set { SetProperty<string>(OtraFormaFinanciamientoProperty, value); }
        }

        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(c => c.VersionRegistro);
        [Requerido()]
        public int VersionRegistro
        {
            get { return GetProperty<int>(VersionRegistroProperty); }
            set { SetProperty<int>(VersionRegistroProperty, value); }
        }

        #endregion

        /// <summary>
        /// Two entries are equal when their FormaFinanciamientoId matches, whatever their text or
        /// version; GetHashCode hashes the same id, so equal entries also share a hash code.
        /// </summary>
        public override bool Equals(EstudianteFormaFinanciamiento other)
        {
            return this.FormaFinanciamientoId == other.FormaFinanciamientoId;
        }

        public override int GetHashCode()
        {  
            return FormaFinanciamientoId.GetHashCode();
        }

        #region Factory Methods

        private EstudianteFormaFinanciamiento()
        { /* require use of factory methods */ }

        public static EstudianteFormaFinanciamiento NewEstudianteFormaFinanciamiento()
        {
            return DataPortal.Create<EstudianteFormaFinanciamiento>();
        }

        /// <summary>
        /// Builds the child from the current row of sdr, so the caller must have advanced the
        /// reader to that row first.
        /// </summary>
        public static EstudianteFormaFinanciamiento GetEstudianteFormaFinanciamiento(SafeDataReader sdr)
        {
            return DataPortal.FetchChild<EstudianteFormaFinanciamiento>(sdr);
        }


        #endregion
    }

   
}
