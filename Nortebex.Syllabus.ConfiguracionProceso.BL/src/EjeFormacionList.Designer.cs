using System;
using Nortebex.Syllabus.Framework;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
	[ObjectFactory("Object=EjeFormacionList;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class EjeFormacionList : SyReadOnlyRootListBase<EjeFormacionList, EjeFormacionInfo>,
        IPagedList<EjeFormacionInfo>, IAuthorized
    {
        #region Constructores
        /// <summary>
        /// Inicializa una nueva instancia de la calse <see cref="EjeFormacionList"/>
        /// </summary>
        private EjeFormacionList() { /* Se restringe el uso para que no pueda crear a una nueva instancia, usar el metodo estatico Get*. */ }
        #endregion Constructores


        public static EjeFormacionList GetEjeFormacionList(EjeFormacionCriteria criteria, int start, int limit)
        {


            if (criteria == null)
            {
                throw new ArgumentException(Nortebex.Syllabus.Recursos.BL.Mensajes.CriteriaNula);
            }
            if (!criteria.IsValid)
            {
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            }
           
            return DataPortal.Fetch<EjeFormacionList>(new PagingCriteria(criteria, start, limit));

        }

        public static EjeFormacionList GetEjeFormacionList(EjeFormacionCriteria criteria)
        {

            return DataPortal.Fetch<EjeFormacionList>(criteria);

        }

        public static EjeFormacionList GetEjeFormacionList()
        {

            return DataPortal.Fetch<EjeFormacionList>(); ;

        }
        #region IPagedList Interface

		/// <summary>
		/// Total Number of records in database(supports paged data)
		/// </summary>
		public int TotalResultSetCount { get; set; }

		#endregion
	}

}
