/*
 * Static helpers that build AutoMapper pieces: the full built-in mapper list, the container's
 * Configuration under two interfaces, and wrappers over the static Mapper's configuration and
 * engine.
 */
using AutoMapper;
using AutoMapper.Mappers;
using CommonServiceLocator;
using StructureMap;
using StructureMap.Configuration.DSL;
using StructureMap.Configuration.DSL.Expressions;

using Nortebex.Syllabus.Infrastructure.Mapping;
using Nortebex.Syllabus.Infrastructure.Mapping.Impl;

namespace Nortebex.Syllabus.DependencyResolution
{
  public class MapRegistry : Registry
  {
    private static void GetObjectMapper ( IInstanceExpression<System.Collections.Generic.IEnumerable<IObjectMapper>> expr )
    {
      expr.ConstructedBy ( MapperRegistry.AllMappers );
    }

    /// <summary>
    /// Resolves the concrete AutoMapper Configuration, the same type GetConfiguration resolves, so
    /// both interfaces follow that one type's registration and lifetime.
    /// </summary>
    private static IConfigurationProvider GetConfigurationProvider ( IContext ctx )
    {
      return ctx.GetInstance<global::AutoMapper.Configuration>();
    }

    private static IConfiguration GetConfiguration ( IContext ctx )
    {
      return ctx.GetInstance<global::AutoMapper.Configuration>();
    }

    /// <summary>
    /// Ignores ctx and wraps the static Mapper.Configuration rather than a container-resolved
    /// instance.
    /// </summary>
    private static IConfigurationMapper GetConfigurationMapper ( IContext ctx )
    {
      return new ConfigurationMapper ( AutoMapper.Mapper.Configuration );
    }

    private static IMapper GetMapper ()
    {
      return new Nortebex.Syllabus.Infrastructure.Mapping.Impl.Mapper ( AutoMapper.Mapper.Engine );
    }
  }
}
