/*
 * Editable child that names one flow of a publication and stores that publication's id;
 * PublicacionFlujos holds these. The CSLA ObjectFactory attribute sends its data-portal operations
 * to a factory object named in the attribute string rather than to methods in this class. Equality
 * and the hash code both depend only on Nombre, so two equal flows always hash alike.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Rules.CommonRules;
using Csla.Rules;
using Csla.Data;
using Csla;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules.Ilog
{
    [Serializable]
    [Csla.Server.ObjectFactory("Object=PublicacionFlujo;Entity=Publicacion;Assembly=Nortebex.Syllabus.Infrastructure.BusinessRules.Ilog")]
    public class PublicacionFlujo:
        SyEditableChildBase<PublicacionFlujo>
    {
        #region propiedades
        private static PropertyInfo<string> NombreProperty =
          RegisterProperty<string>(c => c.Nombre);

        private static PropertyInfo<int> PublicacionIdProperty =
            RegisterProperty<int>(c => c.PublicacionId);

        #endregion

        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }

        public int PublicacionId
        {
            get { return GetProperty(PublicacionIdProperty); }
            set { SetProperty(PublicacionIdProperty, value); }
        }
        protected override void AddBusinessRules()
        {
          
          
        }

        /// <summary>
        /// A publication holds each flow once: two flows are the same when their names are.
        /// </summary>
        public override bool Equals(PublicacionFlujo other)
        {
            // The comparison is ordinal and case-sensitive. Two flows whose names are both null
            // compare equal.
            return other != null && string.Equals(Nombre, other.Nombre);
        }

        public override int GetHashCode()
        {
            // A null name hashes like the empty string. This keeps the hash consistent with
            // Equals, although null and "" are not equal.
            return (Nombre ?? string.Empty).GetHashCode();
        }


        private PublicacionFlujo() { 
        
        }

        internal static PublicacionFlujo NewPublicacionFlujo()
        {
           // Internal, so only code in this assembly can create a child.
           return DataPortal.CreateChild<PublicacionFlujo>();
        }

        internal static PublicacionFlujo GetPublicacionFlujo(SafeDataReader sdr)
        {
            // Builds the child from the reader's current row; the caller moves the reader between
            // rows.
            return DataPortal.FetchChild<PublicacionFlujo>(sdr);
        }
    }
}
