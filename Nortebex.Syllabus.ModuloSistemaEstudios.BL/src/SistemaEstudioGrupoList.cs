using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Lista de los grupos de un sistema de estudios.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=SistemaEstudioGrupoList;Assembly=Nortebex.Syllabus.ModuloSistemaEstudios.BL")]
    public class SistemaEstudioGrupoList : SyReadOnlyRootListBase<SistemaEstudioGrupoList, SistemaEstudioGrupoInfo>
    {
        private SistemaEstudioGrupoList()
        { /* require use of factory methods */ }
    }
}
