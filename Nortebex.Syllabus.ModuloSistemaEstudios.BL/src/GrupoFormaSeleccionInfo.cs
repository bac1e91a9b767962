using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Una forma de selección de un grupo, con sus condiciones.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=GrupoFormaSeleccionInfo;Assembly=Nortebex.Syllabus.ModuloSistemaEstudios.BL")]
    public class GrupoFormaSeleccionInfo : SyReadOnlyChildBase<GrupoFormaSeleccionInfo>
    {
        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }

        private static readonly PropertyInfo<GrupoFormaSeleccionCondicionList> CondicionListProperty = RegisterProperty<GrupoFormaSeleccionCondicionList>(c => c.CondicionList);
        /// <summary>
        /// Las condiciones se recuperan por el Id de la forma de selección en la primera lectura y
        /// luego se reutilizan.
        /// </summary>
        public GrupoFormaSeleccionCondicionList CondicionList
        {
            get
            {
                if (!FieldManager.FieldExists(CondicionListProperty))
                {
                    LoadProperty(CondicionListProperty, GrupoFormaSeleccionCondicionList.GetGrupoFormaSeleccionCondicionList(Id));
                }
                return GetProperty(CondicionListProperty);
            }
        }

        private GrupoFormaSeleccionInfo()
        { /* require use of factory methods */ }
    }
}
