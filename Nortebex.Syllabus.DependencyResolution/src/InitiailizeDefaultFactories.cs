/*
 * Points the Common Service Locator and MVC's DependencyResolver at StructureMap's static
 * ObjectFactory container, so both lookup paths resolve from the same registrations.
 */
using System.Web.Mvc;
using CommonServiceLocator;
using StructureMap;
using Nortebex.Syllabus.Framework.Common;

namespace Nortebex.Syllabus.DependencyResolution
{
    public class InitiailizeDefaultFactories : IRequiresConfigurationOnStartup
    {
        public void Configure()
        {
            ServiceLocator.SetLocatorProvider ( () => new StructureMapServiceLocator () );
            DependencyResolver.SetResolver( new StructureMapDependencyResolver( ObjectFactory.Container ) );
        }
    }
}
