/*
 * OrganicoEstructural is an editable root object for one entry in the organizational structure. It
 * holds a cargo name and a funcionario name, placed by a required tipo de cargo and by optional
 * academic locations. Every value goes through CSLA's registered-property mechanism. The private
 * constructor leaves creation to the DataPortal and the object factory named in ObjectFactory. No
 * factory methods are declared here.
 */
using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Elemento editable del orgánico estructural: un cargo con su funcionario, ubicado por tipo de
    /// cargo y, cuando aplican, por área de formación, unidad académica, nivel académico, modalidad y
    /// programa académico.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=OrganicoEstructural;Assembly=Nortebex.Syllabus.ConfiguracionSistema.BL")]
    public class OrganicoEstructural : SyEditableRootBase<OrganicoEstructural>
    {
        #region Propiedades

        /// <summary>
        /// Requerido and IdentificadorEnteroValido are the only validation attributes in this
        /// class. So TipoCargoId is the one value checked before saving.
        /// </summary>
        private static readonly PropertyInfo<int> TipoCargoIdProperty = RegisterProperty<int>(p => p.TipoCargoId);
        /// <summary>
        /// Identificador del tipo de cargo; es el único identificador requerido.
        /// </summary>
        [Requerido, IdentificadorEnteroValido]
        public int TipoCargoId
        {
            get { return GetProperty(TipoCargoIdProperty); }
            set { SetProperty(TipoCargoIdProperty, value); }
        }

        /// <summary>
        /// NombreCargo and NombreFuncionario are free text with no validation attributes here. Any
        /// string, including null or empty, is accepted.
        /// </summary>
        private static readonly PropertyInfo<string> NombreCargoProperty = RegisterProperty<string>(p => p.NombreCargo);
        public string NombreCargo
        {
            get { return GetProperty(NombreCargoProperty); }
            set { SetProperty(NombreCargoProperty, value); }
        }

        private static readonly PropertyInfo<string> NombreFuncionarioProperty = RegisterProperty<string>(p => p.NombreFuncionario);
        public string NombreFuncionario
        {
            get { return GetProperty(NombreFuncionarioProperty); }
            set { SetProperty(NombreFuncionarioProperty, value); }
        }

        /// <summary>
        /// Area de formación, unidad académica, nivel académico, modalidad and programa académico
        /// are all int?. Null stands for "not given", unlike TipoCargoId, whose int default is
        /// zero. Callers must check HasValue before using the Value of any of them.
        /// </summary>
        private static readonly PropertyInfo<int?> AreaFormacionIdProperty = RegisterProperty<int?>(p => p.AreaFormacionId);
        public int? AreaFormacionId
        {
            get { return GetProperty(AreaFormacionIdProperty); }
            set { SetProperty(AreaFormacionIdProperty, value); }
        }

        private static readonly PropertyInfo<int?> UnidadAcademicaIdProperty = RegisterProperty<int?>(p => p.UnidadAcademicaId);
        public int? UnidadAcademicaId
        {
            get { return GetProperty(UnidadAcademicaIdProperty); }
            set { SetProperty(UnidadAcademicaIdProperty, value); }
        }

        private static readonly PropertyInfo<int?> NivelAcademicoIdProperty = RegisterProperty<int?>(p => p.NivelAcademicoId);
        public int? NivelAcademicoId
        {
            get { return GetProperty(NivelAcademicoIdProperty); }
            set { SetProperty(NivelAcademicoIdProperty, value); }
        }

        private static readonly PropertyInfo<int?> ModalidadIdProperty = RegisterProperty<int?>(p => p.ModalidadId);
        public int? ModalidadId
        {
            get { return GetProperty(ModalidadIdProperty); }
            set { SetProperty(ModalidadIdProperty, value); }
        }

        private static readonly PropertyInfo<int?> ProgramaAcademicoIdProperty = RegisterProperty<int?>(p => p.ProgramaAcademicoId);
        public int? ProgramaAcademicoId
        {
            get { return GetProperty(ProgramaAcademicoIdProperty); }
            set { SetProperty(ProgramaAcademicoIdProperty, value); }
        }

        #endregion

        #region constructor
        /// <summary>
        /// Being private, this constructor stops callers from using new. Instances come only from
        /// the DataPortal and the object factory.
        /// </summary>
        private OrganicoEstructural()
        { /* Require use of factory methods */ }
        #endregion
    }
}
