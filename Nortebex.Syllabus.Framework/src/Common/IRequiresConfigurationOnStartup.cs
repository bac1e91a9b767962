/*
 * Declares a contract with one parameterless Configure method and no result.
 */
namespace Nortebex.Syllabus.Framework.Common
{
    public interface IRequiresConfigurationOnStartup
    {
        void Configure();
    }
}
