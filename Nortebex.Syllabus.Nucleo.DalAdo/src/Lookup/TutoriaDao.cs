/*
 * Lists tutorings through one criteria-free procedure, copying only each row's name onto a generic
 * ItemInfo. Code, description and guid are left unset.
 */
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla;

using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo.Lookup
{
    public class TutoriaDao : GenericDaoBase
    {
        public TutoriaDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("tut_");
            // No criteria type is registered and no AddCriteriaParameters exists, so this class
            // supplies no inputs to the procedure.
            RegisterQuery("PKG_SGA_TUTORIA.PRC_OBT_TUTORIAS");
        }

        private void LoadFields(SafeDataReader sdr, ItemInfo item)
        {
            item.Nombre = sdr.GetString("tut_nombre");
        }
    }
}
