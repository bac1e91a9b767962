/*
 * Read-only child view of a curricular structure, holding its id, academic program and study
 * system, which are set only from inside this assembly. Instances come from Get, which hands a
 * data reader row to the CSLA data portal. The portal then builds the object through the factory
 * named in the ObjectFactory attribute. The variation list is fetched by Id on first read and kept
 * afterwards.
 */
using System;

using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.ModuloProgramaAcademico.BL;
using Nortebex.Syllabus.ModuloSistemaEstudios.BL;
using Nortebex.Syllabus.ModuloEstructuraCurricular.BL;

namespace Nortebex.Syllabus.ModuloEstructuraCurricular.BL
{
    [Serializable]
    [ObjectFactory("Object=EstructuraCurricularSimpleInfo;Assembly=Nortebex.Syllabus.ModuloEstructuraCurricular.BL")]
    public class EstructuraCurricularSimpleInfo : SyReadOnlyChildBase<EstructuraCurricularSimpleInfo>
    {
        #region Atributos

        /// <summary>
        /// Only the variation list goes through the field manager; the other properties are plain
        /// auto-properties.
        /// </summary>
        private static PropertyInfo<EstructuraCurricularVariacionList> EstructuraVariacionProperty = RegisterProperty<EstructuraCurricularVariacionList>(c => c.EstructuraVariacion, "EstructuraVariacionList");

        #endregion

        #region Propiedades

        public int Id
        {
            get;
            internal set;
        }

        public ProgramaAcademicoInfo ProgramaAcademico
        {
            get;
            internal set;
        }

        public SistemaEstudioSimpleInfo SistemaEstudio
        {
            get;
            internal set;
        }

        public EstructuraCurricularVariacionList EstructuraVariacion
        {
            get
            {
                // The first read loads the list and later reads reuse it, so Id must be set before
                // the first read.
                if (!FieldManager.FieldExists(EstructuraVariacionProperty))
                    LoadProperty<EstructuraCurricularVariacionList>(EstructuraVariacionProperty, EstructuraCurricularVariacionList.Get(this.Id));

                return GetProperty<EstructuraCurricularVariacionList>(EstructuraVariacionProperty);
            }
        }

        #endregion

        #region Metodos Fabrica

        /// <summary>
        /// The reader is positioned on the current row and stays owned by the caller.
        /// </summary>
        public static EstructuraCurricularSimpleInfo Get(Csla.Data.SafeDataReader childData)
        {
            return DataPortal.Fetch<EstructuraCurricularSimpleInfo>(childData);
        }

        #endregion

        #region Constructor

        private EstructuraCurricularSimpleInfo()
        {
            /* Require use of factory method */
        }

        #endregion

    }
}
