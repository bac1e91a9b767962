// Stand-in for Topshelf: builds the console host of one service from its configuration.
using System;

namespace Topshelf
{
    public static class HostFactory
    {
        public static Host New(Action<HostConfigurator> configure)
        {
            var configurador = new HostConfigurator();
            configure(configurador);
            return new Host(configurador);
        }
    }
}
