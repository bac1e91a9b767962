/*
 * Describes a factory target by entity name, stereotype and type; GetChildType returns its child
 * type.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ObjectFactories
{
    public interface IObjectFactoryData
    {
        string EntityName { get; }
        Stereotype Stereotype { get; }
        Type ObjectType { get; }
        Type GetChildType();
    }
}
