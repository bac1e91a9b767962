using System;
using Csla;
using Csla.Data;
using Csla.Serialization;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Validation;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    /// <summary>
    /// Criterio de búsqueda por código o nombre de Edificio
    /// </summary>
    [Serializable()]
    public partial class EdificioAulaCriteria : SyCriteriaBase<EdificioAulaCriteria>
    {
        #region Propiedades

        private static PropertyInfo<int> TipoSedeIdProperty = RegisterProperty<int>(c => c.TipoSedeId);
        /// <summary>
        /// OBTIENE O ESTABLECE EL CRITERIO DETERMINADO POR EL ID DEL TIPO DE SEDE
        /// </summary>
        public int TipoSedeId
        {
            get { return GetProperty(TipoSedeIdProperty); }
            set { SetProperty(TipoSedeIdProperty, value); }
        }

        private static PropertyInfo<int> CentroIdProperty = RegisterProperty<int>(c => c.CentroId);
        /// <summary>
        /// OBTIENE O ESTABLECE EL CRITERIO DETERMINADO POR EL ID DEL CENTRO
        /// </summary>
        public int CentroId
        {
            get { return GetProperty(CentroIdProperty); }
            set { SetProperty(CentroIdProperty, value); }
        }

        private static PropertyInfo<int> EdificioIdProperty = RegisterProperty<int>(c => c.EdificioId);
        /// <summary>
        /// OBTIENE O ESTABLECE EL CRITERIO DETERMINADO POR EL ID DEL EDIFICIO
        /// </summary>
        public int EdificioId
        {
            get { return GetProperty(EdificioIdProperty); }
            set { SetProperty(EdificioIdProperty, value); }
        }

        private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(c => c.Codigo);
        /// <summary>
        /// OBTIENE O ESTABLECE EL criterio DETERMINADO POR EL Código
        /// </summary>
        [CodigoEntidad]
        public string Codigo
        {
            get { return GetProperty(CodigoProperty); }
            set { SetProperty(CodigoProperty, value); }
        }


        private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(c => c.Nombre);
        /// <summary>
        /// OBTIENE O ESTABLECE EL criterio DETERMINADO POR EL NOMBRE
        /// </summary>
        [NombreEntidad]
        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }

        private static PropertyInfo<int> CapacidadProperty = RegisterProperty<int>(c => c.Capacidad);
        /// <summary>
        /// OBTIENE O ESTABLECE EL criterio DETERMINADO POR LA capacidad
        /// </summary>
        public int Capacidad
        {
            get { return GetProperty(CapacidadProperty); }
            set { SetProperty(CapacidadProperty, value); }
        }

        private static PropertyInfo<int> EstadoIdProperty = RegisterProperty<int>(c => c.EstadoId);
        /// <summary>
        /// OBTIENE O ESTABLECE EL criterio DETERMINADO POR EL ESTADO ID
        /// </summary>
        public int EstadoId
        {
            get { return GetProperty(EstadoIdProperty); }
            set { SetProperty(EstadoIdProperty, value); }
        }

        private static PropertyInfo<string> EstadoProperty = RegisterProperty<string>(c => c.Estado);
        /// <summary>
        /// OBTIENE O ESTABLECE EL criterio DETERMINADO POR EL ESTADO 
        /// </summary>
        public string Estado
        {
            get { return GetProperty(EstadoProperty); }
            set { SetProperty(EstadoProperty, value); }
        }


        /// <summary>
        /// Multiple state values for the filter, alongside the single Estado.
        /// </summary>
        private static PropertyInfo<string[]> EstadosProperty = RegisterProperty<string[]>(c => c.Estados);
        /// <summary>
        /// OBTIENE O ESTABLECE EL criterio DETERMINADO POR LOS ESTADOS 
        /// </summary>
        public string[] Estados
        {
            get { return GetProperty(EstadosProperty); }
            set
            {
                SetProperty(EstadosProperty, value);
            }
        }

        private static PropertyInfo<string> RecursoProperty = RegisterProperty<string>(c => c.Recurso);
        /// <summary>
        /// OBTIENE O ESTABLECE EL Recurso; al establecerlo se separa por comas en los Recursos
        /// </summary>
        public string Recurso
        {
            get { return GetProperty(RecursoProperty); }
            set 
            {
                // Splits on commas without trimming; "a, b" yields "a" and " b". A null value
                // throws.
                string cadena =value;
                string[] datos = cadena.Split(',');
                SetProperty(RecursosProperty, datos);
                SetProperty(RecursoProperty, value);
            }
        }

        private static PropertyInfo<string[]> RecursosProperty = RegisterProperty<string[]>(c => c.Recursos);
        /// <summary>
        /// OBTIENE O ESTABLECE LOS Recursos
        /// </summary>
        public string[] Recursos
        {
            get { return GetProperty(RecursosProperty); }
            set 
            { 
                SetProperty(RecursosProperty, value); 
            }
        }

        #endregion
        #region Metodos

        #region Factory Methods

        /// <summary>
        /// Metodo estatico que obtiene una instancia de <see cref="EdificioAulaCriteria"/>
        /// </summary>
        /// <returns></returns>
        public static EdificioAulaCriteria New()
        {
            return DataPortal.Create<EdificioAulaCriteria>();
        }

        /// <summary>
        /// Public constructor kept alongside the portal factory, as in RequisitoCriteria.
        /// </summary>
        public EdificioAulaCriteria() { }

        #endregion

        #endregion
    }
}
