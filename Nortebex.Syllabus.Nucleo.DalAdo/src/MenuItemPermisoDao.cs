/*
 * An internal class holding only an empty constructor, with no base class, connection, procedures
 * or mappings.
 */
#region



using Csla;
using System.Data.Common;
using Csla.Data;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;



#endregion

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    class MenuItemPermisoDao
    {
        public MenuItemPermisoDao () {}
    }
}
