/*
 * Holds a recognition's classification as plain integer ids and exposes each id to the ILOG rule
 * object model as a descriptor object through an extender class. Rules read the descriptor
 * properties. Their static getters build a new descriptor from the matching id on every read, so a
 * descriptor always reflects the id's current value.
 */
using System;
using System.Collections.Generic;
using ILOG.Rules.BusinessObjectModel;
using Nortebex.Syllabus.Infrastructure.RuleConverters;

namespace Nortebex.Syllabus.Infrastructure.Bom.Ilog
{
    #region Reconocimiento

    /// <summary>
    /// Marked serializable so instances can be copied or transported with their ids. Each id stays
    /// zero until a caller sets it.
    /// </summary>
    [Serializable]
    public class Reconocimiento : IReconocimiento
    {
        private List<string> _componentes;

        public Reconocimiento()
        {
            _componentes = new List<string>();
        }

        /// <summary>
        /// Exactly one extender getter reads each id below. A new id added here also needs a
        /// matching getter before rules can see it as a descriptor.
        /// </summary>
        public int TipoReconocimientoId { get; set; }
        
        public int NivelAcademicoId { get; set; }
    
        public int CentroUniversitarioId { get; set; }
        
        public int UnidadAcademicaId { get; set; }
        
        public int ModalidadId { get; set; }
        
        public int PeriodoAcademicoId { get; set; }
        
        public int ProgramaAcademicoId { get; set; }
        
        public int SubtipoReconocimientoId { get; set; }
        
        public int ActividadServicioId { get; set; }
        
    }
    #endregion

    #region Reconocimiento Extender

    /// <summary>
    /// The attribute names the extended type, and each method takes the instance as its only
    /// parameter. This lets a static method stand in the rule model as an instance property.
    /// </summary>
    [ExtendType(typeof(Reconocimiento))]
    public class ReconocimientoExtender
    {
        [Property]
        public static TipoReconocimientoDescriptor GetTipoReconocimiento(Reconocimiento reconocimiento)
        {
            return new TipoReconocimientoDescriptor(reconocimiento.TipoReconocimientoId);
        }

        /// <summary>
        /// The method is named GetActividad, which differs from the id's name ActividadServicioId.
        /// </summary>
        [Property]
        public static ActividadServicioDescriptor GetActividad (Reconocimiento reconocimiento)
        {
            return new ActividadServicioDescriptor(reconocimiento.ActividadServicioId);
        }

        [Property]
        public static SubtipoReconocimientoDescriptor GetSubtipoReconocimiento (Reconocimiento reconocimiento){
            return new SubtipoReconocimientoDescriptor(reconocimiento.SubtipoReconocimientoId);
        }

        [Property]
        public static ProgramaAcademicoDescriptor GetProgramaAcademico (Reconocimiento reconocimiento){
            return new ProgramaAcademicoDescriptor(reconocimiento.ProgramaAcademicoId);
        }

        [Property]

        public static PeriodoAcademicoDescriptor GetPeriodoAcademico (Reconocimiento reconocimiento){
            return new PeriodoAcademicoDescriptor(reconocimiento.PeriodoAcademicoId);
        }


        [Property]
        public static  CentroUniversitarioDescriptor GetCentroUniversitario (Reconocimiento reconocimiento)
        {
            return new CentroUniversitarioDescriptor (reconocimiento.CentroUniversitarioId);
        }

        [Property]
        public static UnidadAcademicaDescriptor GetUnidadAcademica(Reconocimiento reconocimiento)
        {
            return new UnidadAcademicaDescriptor(reconocimiento.UnidadAcademicaId);
        }

        [Property]
        public static NivelAcademicoDescriptor GetNivelAcademico(Reconocimiento reconocimiento)
        {
            return new NivelAcademicoDescriptor(reconocimiento.NivelAcademicoId);
        }

        [Property]
        public static ModalidadDescriptor GetModalidad(Reconocimiento reconocimiento)
        {
            return new ModalidadDescriptor(reconocimiento.ModalidadId);
        }

    }
    #endregion
}
