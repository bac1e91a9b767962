namespace Nortebex.Syllabus.Nucleo.BL
{
    using System;

    using Framework.Csla.Base;

    using Csla.Server;

    /// <summary>
    /// ProfesionLookup (read only list).<br/>
    /// This is a generated <see cref="ProfesionLookup"/> business object.
    /// This class is a root object.
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=ProfesionLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ProfesionLookup : SyCatalogoLookupBase<ProfesionLookup>
    {
        #region [ Constructors ]

        /// <summary>
        /// The private constructor forces callers to go through the factory method.
        /// </summary>
        private ProfesionLookup() { }

        #endregion

        #region [ Factory Methods ]

        /// <summary>
        /// Factory method. Loads a <see cref="ProfesionLookup"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="ProfesionLookup"/> collection.</returns>
        public static ProfesionLookup GetNameValueList()
        {
            // Loads the profession catalog using code "PROFESION". The boolean flag is handed
            // straight to LookupCriteria.
            return Csla.DataPortal.Fetch<ProfesionLookup>(
                                        new LookupCriteria<ProfesionLookup>("PROFESION", true)
                                    );
        }

        #endregion
    }
}
