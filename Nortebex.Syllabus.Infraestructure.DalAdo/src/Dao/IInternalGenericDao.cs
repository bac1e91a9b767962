using System;
using System.Collections.Generic;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.Infraestructure.DalAdo.Dao
{
    /// <summary>
    /// DAO genérico. Se aplican las query ya definidas en la clase base
    /// <example name="Anotaciones" cref="GenericDaoAnnotations">
    /// <para>
    /// En clases Dao que no se anotan, se utiliza el DAO base
    /// </para>
    /// <para>
    /// En clases Dao con anotaciones, se utilizan las anotaciones en los métodos
    /// </para>
    /// <para>
    /// Si existen queries registradas, se aplican estas de primero
    /// </para>
    /// </example>
    /// </summary>
    internal interface IInternalGenericDao : IGenericDao, IDao
    {
        /// <summary>
        /// Name of the procedure the DAO uses for inserts.
        /// </summary>
        string AddProcedureName { get; }

        /// <summary>
        /// Name of the procedure the DAO uses for updates.
        /// </summary>
        string UpdateProcedureName { get; }

        /// <summary>
        /// Name of the procedure the DAO uses for deletes.
        /// </summary>
        string DeleteProcedureName { get; }

        /// <summary>
        /// Queries keyed by entity type. Each function builds a command name from the given object,
        /// and registered queries take priority over the base queries.
        /// </summary>
        IDictionary<Type, Func<object, string>> RegisteredQueries { get; }

        /// <summary>
        /// Command name used when no registered query or annotation resolves one.
        /// </summary>
        string DefaultQueryCommandName { get; }

        bool InsertSession { get; set; }

        /// <summary>
        /// Resolves the command name for an instance. The overloads below do the same for a generic
        /// type and for a Type value.
        /// </summary>
        string ResolveCommandName(object obj);

        string ResolveCommandName<T>() where T : class;

        string ResolveCommandName(Type objectType);

        IList<T> FindAll<T>() where T : IEntity;

        IList<T> FindByCriteria<T>(Csla.ICriteria criteria) where T : IEntity;

        /// <summary>
        /// Finds the child entities that belong to the parent with the given id.
        /// </summary>
        IList<T> FindByParentId<T>(int parentId) where T : IEntity;

        /// <summary>
        /// Returns one page of results, as defined by the paging criteria.
        /// </summary>
        IPagedList<T> FindByPagingCriteria<T>(IPagingCriteria criteria) where T : IEntity;

        T GetById<T>(int id) where T : IEntity;

        T GetByCriteria<T>(Csla.ICriteria criteria) where T : IEntity;

        /// <summary>
        /// Returns the saved entity, which callers should use in place of the one they passed in.
        /// </summary>
        T Save<T>(T entity) where T : IEditableEntity;

        void Delete<T>(T entity) where T : IEditableEntity;

        /// <summary>
        /// Runs a command object and returns the resulting instance.
        /// </summary>
        T Execute<T>(T criteria) where T : Csla.Core.IBusinessObject;

        /// <summary>
        /// Assigns the id, for example after an insert, to an object whose type is known only at
        /// runtime.
        /// </summary>
        void SetId<T>(T obj, int id);
    }

    /// <summary>
    /// Callback that saves a single child entity.
    /// </summary>
    public delegate void SaveChildEntity<T>(T entity);
}
