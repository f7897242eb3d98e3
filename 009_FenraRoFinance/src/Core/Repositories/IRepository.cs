using System.Linq.Expressions;
using FenraRo.Core.Dependency;
using FenraRo.Core.Domain;
using FenraRo.Core.Models;
using FenraRo.Core.Models.Http;
using FenraRo.Core.Reflection;

namespace FenraRo.Finance.Core.Repositories;

/// <summary>
/// Generic data-access contract for one entity type keyed by TPrimaryKey. Registering it as a
/// transient dependency gives each resolution its own repository instance.
/// </summary>
public interface IRepository<TEntity, TPrimaryKey> :
    IRepository,
    ITransientDependency
    where TEntity : class, IEntity<TPrimaryKey>
{
    #region Select/Get/Query

    /// <summary>
    /// Persists the pending changes and returns the number of affected rows as reported by the
    /// store. Insert, update and delete calls may stay pending until this or its async form runs.
    /// </summary>
    int SaveChanges();

    /// <summary>
    /// Async form of SaveChanges. Await it before reading generated keys or relying on the rows
    /// being stored.
    /// </summary>
    Task<int> SaveChangesAsync();

    /// <summary>
    /// Used to get a IQueryable that is used to retrieve entities from entire table.
    /// </summary>
    /// <returns>IQueryable to be used to select entities from database</returns>
    IQueryable<TEntity> GetAll();

    /// <summary>
    /// Same table-wide query as GetAll, but results are not change-tracked. Edits to entities read
    /// here are not picked up by SaveChanges unless they are attached again.
    /// </summary>
    IQueryable<TEntity> GetAllNotTracked();

    /// <summary>
    /// Used to get a IQueryable that is used to retrieve entities from entire table.
    /// One or more propertySelector can be used to force eager loading.
    /// </summary>
    /// <param name="propertySelectors">A list of include expressions</param>
    /// <returns>IQueryable to be used to select entities from database</returns>
    IQueryable<TEntity> GetAllIncluding(params Expression<Func<TEntity, object>>[] propertySelectors);

    /// <summary>
    /// Eager-loads the given navigations without change tracking. Use it for read-only views that
    /// need related data.
    /// </summary>
    IQueryable<TEntity> GetAllIncludingNotTracked(params Expression<Func<TEntity, object>>[] propertySelectors);

    /// <summary>
    /// Used to get all entities.
    /// </summary>
    /// <returns>List of all entities</returns>
    List<TEntity> GetAllList();

    /// <summary>
    /// Used to get all entities.
    /// </summary>
    /// <returns>List of all entities</returns>
    Task<List<TEntity>> GetAllListAsync();

    /// <summary>
    /// Used to get all entities based on given <see cref="predicate"/>.
    /// </summary>
    /// <param name="predicate">A condition to filter entities</param>
    /// <returns>List of all entities</returns>
    List<TEntity> GetAllList(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    /// Used to get all entities based on given <see cref="predicate"/>.
    /// </summary>
    /// <param name="predicate">A condition to filter entities</param>
    /// <returns>List of all entities</returns>
    Task<List<TEntity>> GetAllListAsync(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    /// Untracked form of the filtered list. An empty match gives an empty list, not null.
    /// </summary>
    Task<List<TEntity>> GetAllListNotTrackedAsync(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    /// Used to run a query over entire entities.
    /// </summary>
    /// <typeparam name="T">Type of return value of this method</typeparam>
    /// <param name="queryMethod">This method is used to query over entities</param>
    /// <returns>Query result</returns>
    T Query<T>(Func<IQueryable<TEntity>, T> queryMethod);

    /// <summary>
    /// Gets an entity with given primary key.
    /// </summary>
    /// <param name="id">Primary key of the entity to get</param>
    /// <returns>Entity</returns>
    TEntity Get(TPrimaryKey id);

    /// <summary>
    /// Gets an entity with given primary key.
    /// </summary>
    /// <param name="id">Primary key of the entity to get</param>
    /// <returns>Entity</returns>
    Task<TEntity> GetAsync(TPrimaryKey id);

    /// <summary>
    /// Returns exactly one match for the predicate. It throws when there are none or more than one,
    /// so use FirstOrDefault when absence is a valid outcome.
    /// </summary>
    TEntity Single(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    /// Gets exactly one entity with given predicate.
    /// Throws exception if no entity or more than one entity.
    /// </summary>
    /// <param name="predicate">Entity</param>
    Task<TEntity> SingleAsync(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    /// Gets an entity with given primary key or null if not found.
    /// </summary>
    /// <param name="id">Primary key of the entity to get</param>
    /// <returns>Entity or null</returns>
    TEntity FirstOrDefault(TPrimaryKey id);

    /// <summary>
    /// Gets an entity with given primary key or null if not found.
    /// </summary>
    /// <param name="id">Primary key of the entity to get</param>
    /// <returns>Entity or null</returns>
    Task<TEntity> FirstOrDefaultAsync(TPrimaryKey id);

    /// <summary>
    /// Gets an entity with given given predicate or null if not found.
    /// </summary>
    /// <param name="predicate">Predicate to filter entities</param>
    TEntity FirstOrDefault(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    /// Gets an entity with given given predicate or null if not found.
    /// </summary>
    /// <param name="predicate">Predicate to filter entities</param>
    Task<TEntity> FirstOrDefaultAsync(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    /// Creates an entity with given primary key without database access.
    /// </summary>
    /// <param name="id">Primary key of the entity to load</param>
    /// <returns>Entity</returns>
    TEntity Load(TPrimaryKey id);

    #endregion

    #region Insert

    /// <summary>
    /// Inserts a new entity.
    /// </summary>
    /// <param name="entity">Entity</param>
    TEntity Insert(TEntity entity);

    /// <summary>
    /// Inserts a new entity.
    /// </summary>
    /// <param name="entity">Entity</param>
    Task<TEntity> InsertAsync(TEntity entity);

    /// <summary>
    /// Inserts a new entity and gets its primary key.
    /// </summary>
    /// <param name="entity">Entity</param>
    /// <returns>Primary key of the entity</returns>
    TPrimaryKey InsertAndGetId(TEntity entity);

    /// <summary>
    /// Inserts a new entity and gets its primary key.
    /// </summary>
    /// <param name="entity">Entity</param>
    /// <returns>Primary key of the entity</returns>
    Task<TPrimaryKey> InsertAndGetIdAsync(TEntity entity);

    /// <summary>
    /// Inserts or updates given entity depending on Id's value.
    /// </summary>
    /// <param name="entity">Entity</param>
    TEntity InsertOrUpdate(TEntity entity);

    /// <summary>
    /// Inserts or updates given entity depending on Id's value.
    /// </summary>
    /// <param name="entity">Entity</param>
    Task<TEntity> InsertOrUpdateAsync(TEntity entity);

    /// <summary>
    /// Inserts or updates given entity depending on Id's value.
    /// Also returns Id of the entity.
    /// </summary>
    /// <param name="entity">Entity</param>
    /// <returns>Id of the entity</returns>
    TPrimaryKey InsertOrUpdateAndGetId(TEntity entity);

    /// <summary>
    /// Inserts or updates given entity depending on Id's value.
    /// Also returns Id of the entity.
    /// </summary>
    /// <param name="entity">Entity</param>
    /// <returns>Id of the entity</returns>
    Task<TPrimaryKey> InsertOrUpdateAndGetIdAsync(TEntity entity);

    #endregion

    #region Update

    /// <summary>
    /// Updates an existing entity.
    /// </summary>
    /// <param name="entity">Entity</param>
    TEntity Update(TEntity entity);

    /// <summary>
    /// Updates an existing entity.
    /// </summary>
    /// <param name="entity">Entity</param>
    Task<TEntity> UpdateAsync(TEntity entity);

    /// <summary>
    /// Updates an existing entity.
    /// </summary>
    /// <param name="id">Id of the entity</param>
    /// <param name="updateAction">Action that can be used to change values of the entity</param>
    /// <returns>Updated entity</returns>
    TEntity Update(TPrimaryKey id, Action<TEntity> updateAction);

    /// <summary>
    /// Updates an existing entity.
    /// </summary>
    /// <param name="id">Id of the entity</param>
    /// <param name="updateAction">Action that can be used to change values of the entity</param>
    /// <returns>Updated entity</returns>
    Task<TEntity> UpdateAsync(TPrimaryKey id, Func<TEntity, Task> updateAction);

    #endregion

    #region Delete

    /// <summary>
    /// Deletes an entity.
    /// </summary>
    /// <param name="entity">Entity to be deleted</param>
    void Delete(TEntity entity);

    /// <summary>
    /// Deletes an entity.
    /// </summary>
    /// <param name="entity">Entity to be deleted</param>
    Task DeleteAsync(TEntity entity);

    /// <summary>
    /// Deletes an entity by primary key.
    /// </summary>
    /// <param name="id">Primary key of the entity</param>
    void Delete(TPrimaryKey id);

    /// <summary>
    /// Deletes an entity by primary key.
    /// </summary>
    /// <param name="id">Primary key of the entity</param>
    Task DeleteAsync(TPrimaryKey id);

    /// <summary>
    /// Deletes many entities by function.
    /// Note: All entities fits to given predicate are retrieved and deleted.
    /// This may cause major performance problems if there are too many entities with
    /// given predicate.
    /// </summary>
    /// <param name="predicate">A condition to filter entities</param>
    void Delete(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    /// Deletes many entities by function.
    /// Note: All entities fits to given predicate are retrieved and deleted.
    /// This may cause major performance problems if there are too many entities with
    /// given predicate.
    /// </summary>
    /// <param name="predicate">A condition to filter entities</param>
    Task DeleteAsync(Expression<Func<TEntity, bool>> predicate);

    #endregion

    #region Aggregates

    /// <summary>
    /// Gets count of all entities in this repository.
    /// </summary>
    /// <returns>Count of entities</returns>
    int Count();

    /// <summary>
    /// Gets count of all entities in this repository.
    /// </summary>
    /// <returns>Count of entities</returns>
    Task<int> CountAsync();

    /// <summary>
    /// Gets count of all entities in this repository based on given <see cref="predicate"/>.
    /// </summary>
    /// <param name="predicate">A condition to filter entities</param>
    /// <returns>Count of entities</returns>
    int Count(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    /// Gets count of all entities in this repository based on given <see cref="predicate"/>.
    /// </summary>
    /// <param name="predicate">A condition to filter entities</param>
    /// <returns>Count of entities</returns>
    Task<int> CountAsync(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    /// Gets count of all entities in this repository (use if expected return value is greater than <see cref="int.MaxValue"/>.
    /// </summary>
    /// <returns>Count of entities</returns>
    long LongCount();

    /// <summary>
    /// Gets count of all entities in this repository (use if expected return value is greater than <see cref="int.MaxValue"/>.
    /// </summary>
    /// <returns>Count of entities</returns>
    Task<long> LongCountAsync();

    /// <summary>
    /// Gets count of all entities in this repository based on given <see cref="predicate"/>
    /// (use this overload if expected return value is greater than <see cref="int.MaxValue"/>).
    /// </summary>
    /// <param name="predicate">A method to filter count</param>
    /// <returns>Count of entities</returns>
    long LongCount(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    /// Gets count of all entities in this repository based on given <see cref="predicate"/>
    /// (use this overload if expected return value is greater than <see cref="int.MaxValue"/>).
    /// </summary>
    /// <param name="predicate">A method to filter count</param>
    /// <returns>Count of entities</returns>
    Task<long> LongCountAsync(Expression<Func<TEntity, bool>> predicate);

    #endregion

    #region Common Methods

    /// <summary>
    /// Applies the filter and sort settings in searchPagingDto to the given query and returns the
    /// result in the shared response shape. Callers should pass an unexecuted query so that
    /// filtering happens in the database.
    /// </summary>
    Task<FilteredSortedResponseDto> GetFilteredSortedListAsync(
        IQueryable<TEntity> query,
        SearchPagingDto searchPagingDto);

    /// <summary>
    /// Pages a query that has already been filtered and sorted, for example one from
    /// GetIQueryableFilteredAndSortedAsync, so the filtering is not applied twice.
    /// </summary>
    Task<FilteredSortedResponseDto> GetPagedListAsync(
        FilteredSortedQueryable<TEntity> queryable,
        SearchPagingDto searchPagingDto);

    /// <summary>
    /// Like the other paging overload, but each page of entities goes through selectMethod before
    /// it is returned, so the response can hold projected objects instead of entities.
    /// </summary>
    Task<FilteredSortedResponseDto> GetPagedListAsync(
        FilteredSortedQueryable<TEntity, TEntity> queryable,
        SearchPagingDto searchPagingDto,
        Func<IList<TEntity>, IList<object>> selectMethod);

    /// <summary>
    /// Builds the filtered and sorted query without running it, so callers can add more conditions
    /// before paging.
    /// </summary>
    Task<FilteredSortedQueryable<TEntity>> GetIQueryableFilteredAndSortedAsync(
        IQueryable<TEntity> query,
        SearchPagingDto searchPagingDto);

    /// <summary>
    /// Filters and sorts using the properties found on TEntity itself.
    /// </summary>
    IQueryable<TEntity> ApplyFilterAndSort(
        IQueryable<TEntity> query,
        SearchPagingDto searchPagingDto);

    /// <summary>
    /// Filters and sorts using the caller-supplied property descriptions. The property names in
    /// searchPagingDto must match these descriptions.
    /// </summary>
    IQueryable<TEntity> ApplyFilterAndSort(
        IQueryable<TEntity> query,
        ModelProperty[] properties,
        SearchPagingDto searchPagingDto);

    /// <summary>
    /// Orders by each entry in orderParameters in turn, so the first entry is the primary sort key.
    /// </summary>
    IQueryable<TEntity> ApplyOrderBy(
        IQueryable<TEntity> query,
        ModelProperty[] properties,
        List<OrderT> orderParameters);

    /// <summary>
    /// Applies only the per-column filters from searchPagingDto, with no sorting.
    /// </summary>
    IQueryable<TEntity> ApplyColumnFilter(
        IQueryable<TEntity> query,
        ModelProperty[] properties,
        SearchPagingDto searchPagingDto);

    #endregion
}
