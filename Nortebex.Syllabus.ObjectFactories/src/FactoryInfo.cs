/*
 * Pairs a factory Type with its IObjectFactoryData, both settable.
 */
using System;

namespace Nortebex.Syllabus.ObjectFactories
{
    public class FactoryInfo
    {
        public IObjectFactoryData FactoryData { get; set; }

        public Type FactoryType { get; set; }
    }
}
