/*
 * Registers the object factory families as singletons and picks their implementations from the
 * Syllabus.PerformanceCounter.Apply app setting. Because the registrations are open generics, each
 * closed type, such as IEditableRootFactory<T> for one particular T, gets its own single instance.
 * The attribute parser is registered the same way whatever the setting.
 */
using System.Configuration;

using StructureMap;

using Nortebex.Syllabus.ObjectFactories;

namespace Nortebex.Syllabus.DependencyResolution
{
  public class ObjectFactoriesRegistry : Registry
  {
      public ObjectFactoriesRegistry ()
      {
          bool apply;
          // TryParse leaves apply false when the setting is missing or not a boolean, and it
          // matches case-insensitively, so both "True" and "true" turn it on.
          bool.TryParse(ConfigurationManager.AppSettings["Syllabus.PerformanceCounter.Apply"], out apply);

          For<IObjectFactoryAttributeParser> ()
                .Singleton ()
                .Use<ObjectFactoryAttributeParser> ();
          // When enabled, only the read-only root list, editable root and command families switch
          // to their Decorator types; the other five map to the same classes as in the else
          // branch.
          if (apply)
          {
              For(typeof(IReadOnlyChildListFactory<,>))
                .Singleton()
                .Use(typeof(ReadOnlyChildListFactory<,>));

              For(typeof(IReadOnlyRootFactory<>))
                  .Singleton()
                  .Use(typeof(ReadOnlyRootFactory<>));

              For(typeof(IReadOnlyRootListFactory<,>))
                  .Singleton()
                  .Use(typeof(DecoratorReadOnlyRootListFactory<,>));

              For(typeof(IEditableRootFactory<>))
                  .Singleton()
                  .Use(typeof(DecoratorEditableRootFactory<>));

              For(typeof(IEditableChildListFactory<,>))
                  .Singleton()
                  .Use(typeof(EditableChildListFactory<,>));

              For(typeof(IEditableChildFactory<>))
                  .Singleton()
                  .Use(typeof(EditableChildFactory<>));

              For(typeof(ILookupFactory<,>))
                  .Singleton()
                  .Use(typeof(LookupFactory<,>));

              For(typeof(ICommandFactory<>))
                  .Singleton()
                  .Use(typeof(DecoratorCommandFactory<>));
          }
          else
          {
              // A family added later must be registered in both branches, or it resolves under
              // only one value of the setting.
              For(typeof(IReadOnlyChildListFactory<,>))
                  .Singleton()
                  .Use(typeof(ReadOnlyChildListFactory<,>));

              For(typeof(IReadOnlyRootFactory<>))
                  .Singleton()
                  .Use(typeof(ReadOnlyRootFactory<>));

              For(typeof(IReadOnlyRootListFactory<,>))
                  .Singleton()
                  .Use(typeof(ReadOnlyRootListFactory<,>));

              For(typeof(IEditableRootFactory<>))
                  .Singleton()
                  .Use(typeof(EditableRootFactory<>));

              For(typeof(IEditableChildListFactory<,>))
                  .Singleton()
                  .Use(typeof(EditableChildListFactory<,>));

              For(typeof(IEditableChildFactory<>))
                  .Singleton()
                  .Use(typeof(EditableChildFactory<>));

              For(typeof(ILookupFactory<,>))
                  .Singleton()
                  .Use(typeof(LookupFactory<,>));

              For(typeof(ICommandFactory<>))
                  .Singleton()
                  .Use(typeof(CommandFactory<>));
          }
      }
  }
}
