/*
 * Holds one link between a programa académico and a centro as an editable CSLA child, with the two
 * ids and the centro name kept as managed properties and the version and guids as plain
 * properties. Instances come from the data portal: new ones through Create, stored ones filled
 * from a SafeDataReader row through FetchChild. The private constructor keeps callers on those two
 * paths. ProgramaAcademicoCentros refuses a second item whose CentroId is already in the parent
 * program's Centros.
 */
using System;
using Csla;
using Csla.Server;
using Csla.Data;
using Nortebex.Syllabus.Recursos.BL;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    [Serializable]
    [ObjectFactory("Object=ProgramaAcademicoCentro;Assembly=Nortebex.Syllabus.ModuloProgramaAcademico.BL")]
    public class ProgramaAcademicoCentro : SyEditableChildBase<ProgramaAcademicoCentro>, IVersionable
    {
        #region Propiedades de negocio

        /// <summary>
        /// CentroId is the key that ProgramaAcademicoCentros.CanAdd compares, so two entries with
        /// the same CentroId cannot both be in one program's Centros.
        /// </summary>
        private static readonly PropertyInfo<int> CentroIdProperty = RegisterProperty<int>(new PropertyInfo<int>("CentroId", "Id del centro"));
        [IdentificadorEnteroValido]
        public int CentroId
        {
            get { return GetProperty<int>(CentroIdProperty); }
            set { SetProperty<int>(CentroIdProperty, value); }
        }

        /// <summary>
        /// The property info is registered under the name ProgramaAcademicoId, and that is the name
        /// that rules and the field manager see for this value.
        /// </summary>
        private static readonly PropertyInfo<int> EstudioIdProperty = RegisterProperty<int>(new PropertyInfo<int>("ProgramaAcademicoId", "Id del programa academico"));
        /// <summary>
        /// Identificador del programa académico asociado
        /// </summary>
        public int ProgramaAcademicoId
        {
            get { return GetProperty<int>(EstudioIdProperty); }
            set { SetProperty<int>(EstudioIdProperty, value); }
        }

        private static readonly PropertyInfo<string> CentroNombreProperty = RegisterProperty<string>(new PropertyInfo<string>("CentroNombre", "Nombre del centro"));
        public string CentroNombre
        {
            get { return GetProperty<string>(CentroNombreProperty); }
            set { SetProperty<string>(CentroNombreProperty, value); }
        }

        /// <summary>
        /// VersionRegistro and the two guids are plain auto-properties, so assigning them skips
        /// SetProperty: it raises no PropertyChanged event and leaves the dirty state unchanged.
        /// </summary>
        public int VersionRegistro { get; set; }
        public Guid CentroGuid { get; internal set; }
        public Guid CentroEjecucionGuid { get; internal set; }

        #endregion

        #region Métodos de negocio base

        public override bool Equals(ProgramaAcademicoCentro other)
        {
            return false;
        }

        public override int GetHashCode()
        {
            // The hash comes from the base Id, read through ReadProperty so that property
            // authorization checks are skipped.
            return ReadProperty(IdProperty).GetHashCode();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Nuevo centro
        /// </summary>
        /// <returns>Nuevo centro</returns>
        public static ProgramaAcademicoCentro NewProgramaAcademicoCentro()
        {
            return DataPortal.Create<ProgramaAcademicoCentro>();
        }
        /// <summary>
        /// Retorna el centro del DataReader
        /// </summary>
        /// <param name="sdr"> Objeto con la información para llenar los campos</param>
        /// <returns>Centro</returns>
        internal static ProgramaAcademicoCentro GetProgramaAcademicoCentro(SafeDataReader sdr)
        {
            // Passes the reader to the child fetch, so the object is filled from the row the
            // reader currently points at.
            return DataPortal.FetchChild<ProgramaAcademicoCentro>(sdr);
        }
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        private ProgramaAcademicoCentro()
        {
            /* Obligar al uso de los Factoy Method y la invocación a los mismos DataPortal.Create, DataPortal.Fetch */
        }

        #endregion

    }
}
