/*
 * Defines eight descriptor types, each wrapping a single integer code and deriving from Descriptor
 * with itself as the type argument. Each constructor stores its argument in the inherited Codigo
 * member without any range check, so any int, including zero or negatives, is accepted. Each type
 * is tagged with its own TypeConverter, so callers that go through System.ComponentModel's
 * TypeDescriptor.GetConverter get a converter specific to that type rather than a shared one.
 */
namespace Nortebex.Syllabus.Infrastructure.RuleConverters
{
    using System.ComponentModel;

    #region ModalidadDescriptor
    /// <summary>
    /// Through this attribute, TypeDescriptor.GetConverter for ModalidadDescriptor returns a
    /// ModalidadConverter; the same pairing of one type with its own converter repeats for every
    /// type below.
    /// </summary>
    [TypeConverter(typeof (ModalidadConverter))]
    public class ModalidadDescriptor : Descriptor<ModalidadDescriptor>
    {
        public ModalidadDescriptor(int codigo)
        {
            Codigo = codigo;
        }
    }
    #endregion

    [TypeConverter(typeof(PeriodoAcademicoConverter))]
    public class PeriodoAcademicoDescriptor : Descriptor<PeriodoAcademicoDescriptor>
    {
        public PeriodoAcademicoDescriptor(int codigo)
        {
            Codigo = codigo;
        }
        
    }

    #region ProgramaAcademicoDescriptor
    [TypeConverter(typeof(ProgramaAcademicoConverter))]
    public class ProgramaAcademicoDescriptor : Descriptor<ProgramaAcademicoDescriptor>
    {
        public ProgramaAcademicoDescriptor(int codigo)
        {
            Codigo = codigo;
        }
    }
    #endregion

    #region NivelAcademicoDescriptor
    [TypeConverter(typeof(NivelAcademicoConverter))]
    public class NivelAcademicoDescriptor : Descriptor<NivelAcademicoDescriptor>
    {
        public NivelAcademicoDescriptor(int codigo)
        {
            Codigo = codigo;
        }
    }
    #endregion

    #region CentroUniversitarioDescriptor
    [TypeConverter(typeof(CentroUniversitarioConverter))]
    public class CentroUniversitarioDescriptor : Descriptor<CentroUniversitarioDescriptor>
    {
        public CentroUniversitarioDescriptor(int codigo)
        {
            Codigo = codigo;
        }
    }
    #endregion

    #region SubtipoReconocimientoDescriptor
    [TypeConverter(typeof(SubtipoReconocimientoConverter))]
    public class SubtipoReconocimientoDescriptor : Descriptor<SubtipoReconocimientoDescriptor>
    {
        public SubtipoReconocimientoDescriptor(int codigo)
        {
            Codigo = codigo;
        }
    }
    #endregion

    #region TipoReconocimientoDescriptor
    [TypeConverter(typeof(TipoReconocimientoConverter))]
    public class TipoReconocimientoDescriptor : Descriptor<TipoReconocimientoDescriptor>
    {
        public TipoReconocimientoDescriptor(int codigo)
        {
            Codigo = codigo;
        }
    }
    #endregion

    #region UnidadAcademicaDescriptor
    [TypeConverter(typeof(UnidadAcademicaConverter))]
    public class UnidadAcademicaDescriptor : Descriptor<UnidadAcademicaDescriptor>
    {
        public UnidadAcademicaDescriptor(int codigo)
        {
            // As in the other seven constructors, the argument is stored unchanged, and nothing
            // here checks that it matches an existing record.
            Codigo = codigo;
        }
    }
    #endregion
}
