using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Csla.Validation;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{

    /// <summary>
    /// Recurso de aula
    /// </summary>

    [Serializable()]
    [ObjectFactory("Object=AulaRecurso;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public partial class AulaRecurso : SyEditableChildBase<AulaRecurso>, IVersionable
    {
        #region Propiedades

        /// <summary>
        /// Both the type and the quantity must pass the required and positive-identifier checks.
        /// </summary>
        private static PropertyInfo<int> RecursoTipoIdProperty = RegisterProperty<int>(p => p.RecursoTipoId);
        /// <summary>
        /// Obtiene o establece el Id del Tipo de Recurso
        /// </summary>
        [Requerido]
        [IdentificadorEnteroValido]
        public int RecursoTipoId
        {
            get { return GetProperty(RecursoTipoIdProperty); }
            set { SetProperty(RecursoTipoIdProperty, value); }
        }


        /// <summary>
        /// The same integer-identifier rule is applied to the quantity, so zero is not accepted.
        /// </summary>
        private static PropertyInfo<int> CantidadProperty = RegisterProperty<int>(p => p.Cantidad);
        /// <summary>
        /// Obtiene o establece la Cantidad
        /// </summary>
        [Requerido]
        [IdentificadorEnteroValido]
        public int Cantidad
        {
            get { return GetProperty(CantidadProperty); }
            set { SetProperty(CantidadProperty, value); }
        }


        private static PropertyInfo<string> RecursoProperty = RegisterProperty<string>(p => p.Recurso);
        /// <summary>
        /// Obtiene o establece el recurso
        /// </summary>
        public string Recurso
        {
            get { return GetProperty(RecursoProperty); }
            set { SetProperty(RecursoProperty, value); }
        }

        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(c => c.VersionRegistro);
        public int VersionRegistro
        {
            get { return GetProperty(VersionRegistroProperty); }
            set { SetProperty(VersionRegistroProperty, value); }
        }

        #endregion
        /// <summary>
        /// Resources match by type alone, so one list can hold a given resource type only once if
        /// callers rely on Equals; other must not be null.
        /// </summary>
        public override bool Equals(AulaRecurso other)
        {
            return this.RecursoTipoId == other.RecursoTipoId;
        }
        /// <summary>
        /// Hash uses RecursoTipoId, as Equals does, so equal items hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.RecursoTipoId.GetHashCode();
        }


        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        #region Metodos

        #region Factory Methods

        /// <summary>
        /// Método estatico que obtiene una nueva instancia de Recurso
        /// </summary>
        /// <returns>nueva instancia de Recurso</returns>
        public static AulaRecurso New()
        {
            return DataPortal.Create<AulaRecurso>();
        }

        /// <summary>
        /// Obtiene una instancia de Recurso de aula a partir del lector de datos
        /// </summary>
        /// <param name="sdr">Safe Data Reader</param>
        /// <returns></returns>
        public static AulaRecurso GetAulaRecurso(SafeDataReader sdr)
        {
            return DataPortal.FetchChild<AulaRecurso>(sdr);
        }

        #endregion

        private AulaRecurso() { /* require use of factory methods */ }

        #endregion
    }
}
