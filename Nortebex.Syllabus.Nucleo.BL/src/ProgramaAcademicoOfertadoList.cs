/*
 * Root read-only, pageable list of offered academic programs. Each factory method picks the fetch
 * by the type of criteria it passes. The choices are
 * ProgramaAcademicoOfertadoUopNivModNomCodCriteria with a start value, the same criteria without
 * it, ProgramaAcademicoOfertadoIdCodCriteria, or an offered-period int id or Guid. Overloads that
 * take a criteria object reject null or invalid criteria before any fetch. The period overloads
 * pass their key through unchecked.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    using System;
    using Nortebex.Syllabus.Framework.Dal;
    using Nortebex.Syllabus.Framework.Csla.Base;
    using Csla;
    using Csla.Data;
    using Csla.Server;

    /// <summary>
    /// ProgramaAcademicoOfertado (read only list).<br/>
    /// This is a generated <see cref="ProgramaAcademicoOfertadoList"/> business object.
    /// This class is a root object.
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=ProgramaAcademicoOfertadoList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ProgramaAcademicoOfertadoList : SyReadOnlyRootListBase<ProgramaAcademicoOfertadoList, ProgramaAcademicoOfertadoInfo>, IPagedList<ProgramaAcademicoOfertadoInfo>
    {
        #region [ Constructors ]

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgramaAcademicoOfertadoList"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private ProgramaAcademicoOfertadoList()
        {
            /* Force use of Factory Methods */
        }
        #endregion

        #region [ Factory Methods ]

        /// <summary>
        /// Factory method. Loads a <see cref="ProgramaAcademicoOfertadoList"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="ProgramaAcademicoOfertadoList"/> collection.</returns>
        public static ProgramaAcademicoOfertadoList GetProgramaAcademicoOfertadoList(ProgramaAcademicoOfertadoUopNivModNomCodCriteria criteria, int start)
        {
            if (criteria == null)
            {
                throw new ArgumentNullException(Recursos.BL.Mensajes.CriteriaNula);
            }
            else if (!criteria.IsValid)
            {
                // The broken-rule text becomes the exception message. Nothing reaches the data
                // portal while IsValid is false.
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            }
            else
            {
                // PagingCriteria carries the validated criteria and start together as one fetch
                // argument.
                return DataPortal.Fetch<ProgramaAcademicoOfertadoList>(new PagingCriteria(criteria, start));
            }

        }

        /// <summary>
        /// Same checks as the paged overload, but the criteria go to the fetch directly, without a
        /// start value.
        /// </summary>
        public static ProgramaAcademicoOfertadoList Get(ProgramaAcademicoOfertadoUopNivModNomCodCriteria criteria)
        {
            if (criteria == null)
            {
                throw new ArgumentNullException(Recursos.BL.Mensajes.CriteriaNula);
            }
            else if (!criteria.IsValid)
            {
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            }
            else
            {
                return DataPortal.Fetch<ProgramaAcademicoOfertadoList>(criteria);
            }
        }

        /// <summary>
        /// The different criteria type is what sends this call to a separate fetch.
        /// </summary>
        public static ProgramaAcademicoOfertadoList GetProgramaAcademicoOfertadoList(ProgramaAcademicoOfertadoIdCodCriteria criteria)
        {
            if (criteria == null)
            {
                throw new ArgumentNullException(Recursos.BL.Mensajes.CriteriaNula);
            }
            else if (!criteria.IsValid)
            {
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            }
            else
            {
                return DataPortal.Fetch<ProgramaAcademicoOfertadoList>(criteria);
            }
        }

        /// <summary>
        /// No validation: any int, including negatives, is fetched as given.
        /// </summary>
        public static ProgramaAcademicoOfertadoList Get(int periodoAcademicoOfertadoId)
        {
            return DataPortal.Fetch<ProgramaAcademicoOfertadoList>
                   (new SingleCriteria<ProgramaAcademicoOfertadoList, int>(periodoAcademicoOfertadoId));
        }

        /// <summary>
        /// The Guid and int keys use different SingleCriteria types, so the fetch can tell which
        /// key it received.
        /// </summary>
        public static ProgramaAcademicoOfertadoList Get(Guid periodoAcademicoOfertadoGuid)
        {
            return DataPortal.Fetch<ProgramaAcademicoOfertadoList>
                   (new SingleCriteria<ProgramaAcademicoOfertadoList, Guid>(periodoAcademicoOfertadoGuid));
        }

        #region [ Datos y Paginación ]
        /// <summary>
        /// Required by IPagedList. It is a plain stored value set by whoever fills the list, not
        /// derived from Count.
        /// </summary>
        public int TotalResultSetCount
        {
            get;
            set;
        }
        #endregion

        #endregion
    }
}
