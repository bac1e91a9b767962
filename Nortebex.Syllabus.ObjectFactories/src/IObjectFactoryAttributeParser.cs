/*
 * Maps a factory name string to its IObjectFactoryData description.
 */
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ObjectFactories
{
    public interface IObjectFactoryAttributeParser
    {
        IObjectFactoryData Parse(string factoryName);
    }
}
