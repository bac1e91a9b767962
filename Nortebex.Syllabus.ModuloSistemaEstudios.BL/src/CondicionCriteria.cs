using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Criterio de búsqueda de los componentes educativos que cumplen varias condiciones a la vez,
    /// filtrados por forma de aprobación, modalidad y nivel académico.
    /// </summary>
    [Serializable]
    public class CondicionCriteria : SyCriteriaBase<CondicionCriteria>
    {
        private static readonly PropertyInfo<string[]> CondicionesProperty =
            RegisterProperty<string[]>(new PropertyInfo<string[]>("Condiciones", "Condiciones de la forma de selección"));
        public string[] Condiciones
        {
            get { return GetProperty<string[]>(CondicionesProperty); }
            set { SetProperty<string[]>(CondicionesProperty, value); }
        }

        private static readonly PropertyInfo<string> CodigoFormaAprobacionProperty =
            RegisterProperty<string>(new PropertyInfo<string>("CodigoFormaAprobacion", "Código de la forma de aprobación", string.Empty));
        public string CodigoFormaAprobacion
        {
            get { return GetProperty<string>(CodigoFormaAprobacionProperty); }
            set { SetProperty<string>(CodigoFormaAprobacionProperty, value); }
        }

        private static readonly PropertyInfo<int> ModadlidadIdProperty =
            RegisterProperty<int>(new PropertyInfo<int>("ModadlidadId", "Id de la modalidad"));
        /// <summary>
        /// Id de la modalidad (el nombre, así escrito, es el que usa el acceso a datos).
        /// </summary>
        public int ModadlidadId
        {
            get { return GetProperty<int>(ModadlidadIdProperty); }
            set { SetProperty<int>(ModadlidadIdProperty, value); }
        }

        private static readonly PropertyInfo<int> NivelAcademicoIdProperty =
            RegisterProperty<int>(new PropertyInfo<int>("NivelAcademicoId", "Id del nivel académico"));
        public int NivelAcademicoId
        {
            get { return GetProperty<int>(NivelAcademicoIdProperty); }
            set { SetProperty<int>(NivelAcademicoIdProperty, value); }
        }

        public static CondicionCriteria New()
        {
            return DataPortal.Create<CondicionCriteria>();
        }

        private CondicionCriteria()
        {
        }
    }
}
