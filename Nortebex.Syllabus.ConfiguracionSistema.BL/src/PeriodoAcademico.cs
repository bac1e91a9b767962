using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Período académico editable: código, nombre, descripción, fechas, estado y vigencia.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=PeriodoAcademico;Assembly=Nortebex.Syllabus.ConfiguracionSistema.BL")]
    public class PeriodoAcademico : SyEditableRootBase<PeriodoAcademico>
    {
        #region Propiedades

        private static readonly PropertyInfo<string> CodigoProperty = RegisterProperty<string>(p => p.Codigo);
        public string Codigo
        {
            get { return GetProperty(CodigoProperty); }
            set { SetProperty(CodigoProperty, value); }
        }

        private static readonly PropertyInfo<string> NombreProperty = RegisterProperty<string>(p => p.Nombre);
        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }

        private static readonly PropertyInfo<string> DescripcionProperty = RegisterProperty<string>(p => p.Descripcion);
        public string Descripcion
        {
            get { return GetProperty(DescripcionProperty); }
            set { SetProperty(DescripcionProperty, value); }
        }

        /// <summary>
        /// RegisterProperty takes the property name from the lambda, so renaming FechaInico also
        /// renames the registered property.
        /// </summary>
        private static readonly PropertyInfo<DateTime> FechaInicoProperty = RegisterProperty<DateTime>(p => p.FechaInico);
        /// <summary>
        /// Fecha de inicio (el nombre es el que usa su acceso a datos).
        /// </summary>
        public DateTime FechaInico
        {
            // DateTime is not nullable, so an unset date reads DateTime.MinValue. The same holds
            // for FechaFin.
            get { return GetProperty(FechaInicoProperty); }
            set { SetProperty(FechaInicoProperty, value); }
        }

        private static readonly PropertyInfo<DateTime> FechaFinProperty = RegisterProperty<DateTime>(p => p.FechaFin);
        public DateTime FechaFin
        {
            get { return GetProperty(FechaFinProperty); }
            set { SetProperty(FechaFinProperty, value); }
        }

        private static readonly PropertyInfo<int> EstadoProperty = RegisterProperty<int>(p => p.Estado);
        /// <summary>
        /// Identificador del estado del período.
        /// </summary>
        public int Estado
        {
            // This is a plain int, so an unset state reads 0.
            get { return GetProperty(EstadoProperty); }
            set { SetProperty(EstadoProperty, value); }
        }

        private static readonly PropertyInfo<string> VigenteProperty = RegisterProperty<string>(p => p.Vigente);
        /// <summary>
        /// Vigencia (S/N); se guarda pero no se lee de la base de datos.
        /// </summary>
        public string Vigente
        {
            get { return GetProperty(VigenteProperty); }
            set { SetProperty(VigenteProperty, value); }
        }

        #endregion

        /// <summary>
        /// Private: instances are built only through the ObjectFactory named on the class.
        /// </summary>
        private PeriodoAcademico()
        { /* Require use of factory methods */ }
    }
}
