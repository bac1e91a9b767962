/*
 * Editable CSLA child list of EstudianteFormaFinanciamiento items, either created empty as a child
 * or fetched by one integer criterion through the data portal.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    #region

    using System;

    using Csla;

    using Framework.Csla.Base;

    #endregion

    [Serializable()]
    [Csla.Server.ObjectFactory("Object=EstudianteFormaFinanciamientos;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class EstudianteFormaFinanciamientos : SyEditableChildListBase<EstudianteFormaFinanciamientos, EstudianteFormaFinanciamiento>
    {
        #region Factory Methods

        private EstudianteFormaFinanciamientos()
        {
        }

        public static EstudianteFormaFinanciamientos NewEstudianteFormaFinanciamientos()
        {
            return DataPortal.CreateChild<EstudianteFormaFinanciamientos>();
        }

        /// <summary>
        /// The int is wrapped in SingleCriteria, so the data portal and the object factory named in
        /// the attribute receive it as the fetch criterion.
        /// </summary>
        public static EstudianteFormaFinanciamientos GetEstudianteFormaFinanciamientos(int criteria)
        {
            return DataPortal.Fetch<EstudianteFormaFinanciamientos>(new SingleCriteria<EstudianteFormaFinanciamientos, int>(criteria));
        }

        #endregion
    }
}
