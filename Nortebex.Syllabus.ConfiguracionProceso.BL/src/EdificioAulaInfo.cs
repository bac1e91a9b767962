/*
 * Read-only view of one classroom, with the building, floor, type, state and center exposed as
 * display values. The plain properties can only be set inside this assembly. The resource list is
 * the only registered property and is fetched by the room's Id on its first read. Instances come
 * from the data portal by reader row, by Id or by code.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Server;
using Csla.Data;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=EdificioAulaInfo;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class EdificioAulaInfo : SyReadOnlyChildBase<EdificioAulaInfo>
    {
        #region atributos

        public String Nombre { get; internal set; }
        public String Codigo { get; internal set; }
        public String Edificio { get; internal set; }
        public Int32 Piso { get; internal set; }
        public String Tipo { get; internal set; }
        public Int32 EstadoId { get; internal set; }
        public String Estado { get; internal set; }
        public Int32 AulaNumero { get; internal set; }
        public Int32 Capacidad { get; internal set; }
        public Int32 CentroUniversitarioId { get; internal set; }
        public String CentroUniversitario { get; internal set; }

        /// <summary>
        /// Registered under the name "Recurso" to match the public property below.
        /// </summary>
        private static PropertyInfo<AulaRecursoList> RecursosProperty = RegisterProperty<AulaRecursoList>(new PropertyInfo<AulaRecursoList>("Recurso"));
        public AulaRecursoList Recurso 
        { 
            get 
            {
                // The first read fetches AulaRecursoList for this Id and caches it in the field
                // manager; later reads reuse the cached list.
                if(!FieldManager.FieldExists(RecursosProperty))
			        LoadProperty(RecursosProperty, AulaRecursoList.GetAulaRecursosList(this.Id));

                return GetProperty(RecursosProperty);
            } 
        }
        #endregion

        private EdificioAulaInfo() 
        { /* Require use of factory methods */ }

        internal static EdificioAulaInfo GetEdificioAulaInfo(SafeDataReader childData)
        {
            return DataPortal.Fetch<EdificioAulaInfo>(childData);
        }

        public static EdificioAulaInfo GetEdificioAulaInfo(int id)
        {
            // The criteria type differs by overload (an int Id here, a string code below), and
            // that type is all that tells the two fetches apart.
            return DataPortal.Fetch<EdificioAulaInfo>(new SingleCriteria<EdificioAulaInfo, int>(id));
        }

        public static EdificioAulaInfo GetEdificioAulaInfo(string codigo)
        {
            return DataPortal.Fetch<EdificioAulaInfo>(new SingleCriteria<EdificioAulaInfo, string>(codigo));
        }
    }
}
