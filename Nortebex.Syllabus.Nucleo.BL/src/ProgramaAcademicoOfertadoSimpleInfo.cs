/*
 * Read-only summary of an academic program: modality, academic unit, level, training area, study
 * system, code and name, each with an id. Both Get overloads pass their criteria to the data
 * portal, which sends them to the object factory named in the attribute, and the criteria type is
 * what separates the two fetches.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Data;
using Csla;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Core;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable()]
    [Csla.Server.ObjectFactory("Object=ProgramaAcademicoOfertadoSimpleInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ProgramaAcademicoOfertadoSimpleInfo : SyReadOnlyRootBase<ProgramaAcademicoOfertadoSimpleInfo>
    {
        #region regiondesc Business Methods

        /// <summary>
        /// The id types differ: modality and unit ids are decimal, level id is int, area id is a
        /// nullable int and study-system id is a string.
        /// </summary>
        public decimal ModalidadId { get; set; }
        public string Modalidad { get; set; }

        public decimal UnidadAcademicaId { get; set; }
        public string UnidadAcademica { get; set; }
        public string NivelAcademico { get; set; }
        public int NivelAcademicoId { get; set; }

        public string AreaFormacion { get; set; }
        public int? AreaFormacionId { get; set; }

        public string SistemaEstudio { get; set; }
        public string SistemaEstudioId { get; set; }

        public string Codigo { get; set; }
        public string Nombre { get; set; }        

        /// <summary>
        /// Takes the offered-program criteria, so its Id-or-Codigo rule applies to what is sent
        /// here.
        /// </summary>
        public static ProgramaAcademicoOfertadoSimpleInfo Get(ProgramaAcademicoOfertadoCriteria criteria)
        {
            return DataPortal.Fetch<ProgramaAcademicoOfertadoSimpleInfo>(criteria);
        }

        /// <summary>
        /// Same result type, reached with the basic-program criteria instead.
        /// </summary>
        public static ProgramaAcademicoOfertadoSimpleInfo Get(ProgramaAcademicoBasicoCriteria criteria)
        {
            return DataPortal.Fetch<ProgramaAcademicoOfertadoSimpleInfo>(criteria);
        }                      

        #endregion

        #region regiondesc Constructors

        private ProgramaAcademicoOfertadoSimpleInfo() { ; }

        #endregion        
    }
}
