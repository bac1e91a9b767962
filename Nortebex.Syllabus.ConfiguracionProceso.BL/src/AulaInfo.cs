using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    /// <summary>
    /// Informacion general del aula
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=AulaInfo;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public partial class AulaInfo : SyReadOnlyRootBase<AulaInfo>
    {

        #region Propiedades

        /// <summary>
        /// obtiene o establece el nombre
        /// </summary>
        public string Nombre { get; internal set; }

        /// <summary>
        /// Obtiene o establece el codigo.
        /// </summary>
        public string Codigo { get; internal set; }

        /// <summary>
        /// Obtiene o establece Edificio.
        /// </summary>
        public string Edificio { get; internal set; }

        /// <summary>
        /// Obtiene o establece el Piso.
        /// </summary>
        public int Piso { get; internal set; }

        /// <summary>
        /// Obtiene o establece el Aula.
        /// </summary>
        public int AulaNumero { get; internal set; }

        /// <summary>
        /// Obtiene o establece el Aula.
        /// </summary>
        public int NumeroAula { get; internal set; }

        /// <summary>
        /// Obtiene o establece la Capacidad.
        /// </summary>
        public int Capacidad { get; internal set; }

        /// <summary>
        /// Obtiene o establece el centro universitario.
        /// </summary>
        public string CentroUniversitario { get; internal set; }

        /// <summary>
        /// Obtiene o establece el Id de Edificio.
        /// </summary>
        public int EdificioId { get; internal set; }

        /// <summary>
        /// Obtiene o establece el tipo.
        /// </summary>
        public int TipoId { get; internal set; }

        #region Administracion
        /// <summary>
        /// Obtiene o establece el campo Administracion
        /// </summary>
        public string Admin { get; internal set; }
        #endregion

        #region Estado
        /// <summary>
        /// Obtiene o establece estado.
        /// </summary>
        public int Estado { get; internal set; }
        #endregion

        #region NombreEdificio
        /// <summary>
        /// OBTIENE O ESTABLECE EL criterio de nombre de edificio
        /// </summary>
        public string NombreEdificio { get; internal set; }
        #endregion

        /// <summary>
        /// OBTIENE O ESTABLECE CENTRO
        /// </summary>
        public int CentroId { get; internal set; }

        /// <summary>
        /// Obtiene o establece el nombre del centro
        /// </summary>
        public string NombreCentro { get; internal set; }

        /// <summary>
        /// Obtiene o establece el nombre del estado del aula
        /// </summary>
        public string EstadoAula { get; internal set; }

        /// <summary>
        /// Resources are loaded lazily on first read and then cached in the field manager.
        /// </summary>
        private static PropertyInfo<AulaRecursoList> RecursosProperty = RegisterProperty<AulaRecursoList>(p => p.Recurso);
        /// <summary>
        /// Obtiene o establece el recurso del Aula
        /// </summary>
        public AulaRecursoList Recurso
        {
            // The first access triggers a data portal fetch keyed by this aula's Id; later reads
            // reuse the loaded list.
            get
            {
                if (!FieldManager.FieldExists(RecursosProperty))
                    LoadProperty(RecursosProperty, AulaRecursoList.GetAulaRecursosList(this.Id));
                return GetProperty(RecursosProperty);
            }
        }
        #endregion

        #region Metodos

        #region Factory Methods

        private AulaInfo() { /* require use of factory methods */ }

        /// <summary>
        /// Metodo estatico que obtiene informacion del aula filtrando por id de aula
        /// </summary>
        /// <param name="id">numero de Id de aula a filtrar</param>
        /// <returns>informacion de aula</returns>
        public static AulaInfo GetAulaInfo(int id)
        {
            return DataPortal.Fetch<AulaInfo>(new SingleCriteria<AulaInfo, int>(id));
        }

        #endregion

        #endregion
    }
}
