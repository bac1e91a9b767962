/*
 * Gets a rule data source's rule model and business object model by the same steps. When caching
 * is on, each getter tries the cache under its own fixed key. On a miss, it reads the source and
 * caches any non-null result.
 */
using ILOG.Rules.BusinessModel;
using ILOG.Rules.Model;

namespace ILOG.Rules.Web.UI
{
    /// <summary>
    /// Gives the rule model and the business object model of a rule data source, read from its
    /// source, or from the data source's cache when caching is enabled.
    /// </summary>
    internal class RuleDataSourceHelper
    {
        /// <summary>
        /// Distinct keys keep the two models in separate cache entries.
        /// </summary>
        private const string RuleModelCacheName = "RuleModel";
        private const string BusinessModelCacheName = "BusinessObjectModel";

        private readonly RuleDataSource _dataSource;

        public RuleDataSourceHelper(RuleDataSource dataSource)
        {
            _dataSource = dataSource;
        }

        public RuleModel GetRuleModel()
        {
            // The as cast turns a missing entry, or one of another type, into a miss.
            RuleModel model = _dataSource.EnableCaching ? _dataSource.LoadDataFromCache(RuleModelCacheName) as RuleModel : null;
            if (model == null)
            {
                model = _dataSource.GetRuleModelFromSource();
                // A null model is not cached, so the next call reads the source again.
                if (_dataSource.EnableCaching && model != null)
                {
                    _dataSource.SaveDataToCache(RuleModelCacheName, model);
                }
            }
            return model;
        }

        public BomModel GetBusinessObjectModel()
        {
            BomModel model = _dataSource.EnableCaching ? _dataSource.LoadDataFromCache(BusinessModelCacheName) as BomModel : null;
            if (model == null)
            {
                model = _dataSource.GetBusinessModelFromSource();
                if (_dataSource.EnableCaching && model != null)
                {
                    _dataSource.SaveDataToCache(BusinessModelCacheName, model);
                }
            }
            return model;
        }
    }
}
