/*
 * Abstract generic repository: subclasses supply the query roots, the insert, update, delete and
 * save primitives, and all filtering, sorting and paging, and the base class builds every other
 * read, count and write helper on top of them. Each "Async" helper here runs its synchronous
 * counterpart to completion and wraps the result with Task.FromResult, so the query or write has
 * already run on the calling thread when the task is returned. Id lookups go through an expression
 * tree built by CreateEqualityExpressionForId, so a LINQ provider behind GetAll can translate
 * them. Get and GetAsync turn a missing id into EntityNotFoundException instead of returning null.
 */
using System.Linq.Expressions;
using FenraRo.Core.Dependency;
using FenraRo.Core.Domain;
using FenraRo.Core.Models;
using FenraRo.Core.Reflection;
using FenraRo.Core.Models.Http;
using FenraRo.Finance.Core.Exceptions;

namespace FenraRo.Finance.Core.Repositories;

/// <summary>
/// TEntity must implement IEntity&lt;TPrimaryKey&gt;, which supplies the Id read by the
/// InsertAndGetId helpers and the IsTransient check used by InsertOrUpdate.
/// </summary>
public abstract class AppRepositoryBase<TEntity, TPrimaryKey> : IRepository<TEntity, TPrimaryKey>, ITransientDependency where TEntity : class, IEntity<TPrimaryKey>
{
    //IRepository methods

    public abstract int SaveChanges();
    public abstract Task<int> SaveChangesAsync();

    public abstract IQueryable<TEntity> GetAll();
    public abstract IQueryable<TEntity> GetAllNotTracked();

    public abstract IQueryable<TEntity> GetAllIncluding(params Expression<Func<TEntity, object>>[] propertySelectors);

    public abstract IQueryable<TEntity> GetAllIncludingNotTracked(params Expression<Func<TEntity, object>>[] propertySelectors);

    public abstract Task<List<TEntity>> GetAllListNotTrackedAsync(Expression<Func<TEntity, bool>> predicate);

    public abstract TEntity Insert(TEntity entity);

    public abstract TEntity Update(TEntity entity);

    public abstract void Delete(TEntity entity);

    public abstract void Delete(TPrimaryKey id);

    #region dbP methods


    public virtual List<TEntity> GetAllList() => GetAll().ToList();

    /// <summary>
    /// Not truly asynchronous: GetAllList runs first and its finished list is wrapped in a
    /// completed task.
    /// </summary>
    public virtual Task<List<TEntity>> GetAllListAsync() => Task.FromResult(GetAllList());

    public virtual List<TEntity> GetAllList(Expression<Func<TEntity, bool>> predicate) =>
        GetAll().Where(predicate).ToList();

    public virtual Task<List<TEntity>> GetAllListAsync(Expression<Func<TEntity, bool>> predicate) =>
        Task.FromResult(GetAllList(predicate));

    public virtual T Query<T>(Func<IQueryable<TEntity>, T> queryMethod)
    {
        return queryMethod(GetAll());
    }

    /// <summary>
    /// Callers never receive null: a failed FirstOrDefault(id) lookup becomes
    /// EntityNotFoundException carrying the entity type and the requested id.
    /// </summary>
    public virtual TEntity Get(TPrimaryKey id)
    {
        var entity = FirstOrDefault(id);
        if (entity == null)
        {
            throw new EntityNotFoundException(typeof(TEntity), id);
        }

        return entity;
    }

    public virtual async Task<TEntity> GetAsync(TPrimaryKey id)
    {
        var entity = await FirstOrDefaultAsync(id);
        if (entity == null)
        {
            throw new EntityNotFoundException(typeof(TEntity), id);
        }

        return entity;
    }

    /// <summary>
    /// LINQ Single throws when no row or more than one row matches the predicate.
    /// </summary>
    public virtual TEntity Single(Expression<Func<TEntity, bool>> predicate) => GetAll().Single(predicate);

    public virtual Task<TEntity> SingleAsync(Expression<Func<TEntity, bool>> predicate) =>
        Task.FromResult(Single(predicate));

    public virtual TEntity FirstOrDefault(TPrimaryKey id) => GetAll().FirstOrDefault(CreateEqualityExpressionForId(id));

    public virtual Task<TEntity> FirstOrDefaultAsync(TPrimaryKey id) => Task.FromResult(FirstOrDefault(id));

    public virtual TEntity FirstOrDefault(Expression<Func<TEntity, bool>> predicate) => GetAll().FirstOrDefault(predicate);

    public virtual Task<TEntity> FirstOrDefaultAsync(Expression<Func<TEntity, bool>> predicate) =>
        Task.FromResult(FirstOrDefault(predicate));

    /// <summary>
    /// Identical to Get, so it queries immediately and throws for a missing id.
    /// </summary>
    public virtual TEntity Load(TPrimaryKey id) => Get(id);

    #region Insert

    public virtual Task<TEntity> InsertAsync(TEntity entity) => Task.FromResult(Insert(entity));

    public virtual TPrimaryKey InsertAndGetId(TEntity entity) => Insert(entity).Id;

    public virtual Task<TPrimaryKey> InsertAndGetIdAsync(TEntity entity) =>
        Task.FromResult(InsertAndGetId(entity));

    /// <summary>
    /// IsTransient picks the path: entities for which it reports true go to Insert, all others to
    /// Update.
    /// </summary>
    public virtual TEntity InsertOrUpdate(TEntity entity) =>
        entity.IsTransient() ? Insert(entity) : Update(entity);

    /// <summary>
    /// Goes through InsertAsync and UpdateAsync, so subclasses that override those async methods
    /// are used here too.
    /// </summary>
    public virtual async Task<TEntity> InsertOrUpdateAsync(TEntity entity) =>
        entity.IsTransient() ? await InsertAsync(entity) : await UpdateAsync(entity);

    public virtual TPrimaryKey InsertOrUpdateAndGetId(TEntity entity) =>
        InsertOrUpdate(entity).Id;


    public virtual Task<TPrimaryKey> InsertOrUpdateAndGetIdAsync(TEntity entity) =>
        Task.FromResult(InsertOrUpdateAndGetId(entity));

    #endregion

    #region Update

    public virtual Task<TEntity> UpdateAsync(TEntity entity) => Task.FromResult(Update(entity));

    /// <summary>
    /// Loads through Get, so a missing id throws before updateAction runs; the action mutates the
    /// loaded entity in place, and this method calls neither Update(TEntity) nor SaveChanges.
    /// </summary>
    public virtual TEntity Update(TPrimaryKey id, Action<TEntity> updateAction)
    {
        var entity = Get(id);
        updateAction(entity);
        return entity;
    }

    public virtual async Task<TEntity> UpdateAsync(TPrimaryKey id, Func<TEntity, Task> updateAction)
    {
        var entity = await GetAsync(id);
        await updateAction(entity);
        return entity;
    }

    #endregion

    #region Delete

    public virtual Task DeleteAsync(TEntity entity)
    {
        Delete(entity);
        // Task.FromResult(0) serves only as an already completed Task; Delete has finished by this
        // point.
        return Task.FromResult(0);
    }

    public virtual Task DeleteAsync(TPrimaryKey id)
    {
        Delete(id);
        return Task.FromResult(0);
    }

    /// <summary>
    /// ToList materialises every match before the first Delete, so deletion never runs while the
    /// query is still being enumerated; no matches means no deletes.
    /// </summary>
    public virtual void Delete(Expression<Func<TEntity, bool>> predicate)
    {
        foreach (var entity in GetAll().Where(predicate).ToList())
        {
            Delete(entity);
        }
    }

    public virtual Task DeleteAsync(Expression<Func<TEntity, bool>> predicate)
    {
        Delete(predicate);
        return Task.FromResult(0);
    }

    #endregion

    public virtual int Count() => GetAll().Count();

    public virtual Task<int> CountAsync() => Task.FromResult(Count());

    public virtual int Count(Expression<Func<TEntity, bool>> predicate) =>
        GetAll().Where(predicate).Count();

    public virtual Task<int> CountAsync(Expression<Func<TEntity, bool>> predicate) =>
        Task.FromResult(Count(predicate));

    /// <summary>
    /// LongCount variants return long for tables whose row count can exceed int.MaxValue, where
    /// Count would overflow.
    /// </summary>
    public virtual long LongCount() => GetAll().LongCount();

    public virtual Task<long> LongCountAsync() => Task.FromResult(LongCount());

    public virtual long LongCount(Expression<Func<TEntity, bool>> predicate) =>
        GetAll().Where(predicate).LongCount();

    public virtual Task<long> LongCountAsync(Expression<Func<TEntity, bool>> predicate) =>
        Task.FromResult(LongCount(predicate));

    #endregion
    /// <summary>
    /// Builds e =&gt; e.Id == id as an expression tree; for example, TPrimaryKey int and id 5 give
    /// e =&gt; e.Id == 5. The constant is typed as TPrimaryKey so both sides of Expression.Equal
    /// share one type, and "Id" is resolved by name as a property or field.
    /// </summary>
    protected static Expression<Func<TEntity, bool>> CreateEqualityExpressionForId(TPrimaryKey id)
    {
        var lambdaParam = Expression.Parameter(typeof(TEntity));

        var lambdaBody = Expression.Equal(
            Expression.PropertyOrField(lambdaParam, "Id"),
            Expression.Constant(id, typeof(TPrimaryKey))
        );

        return Expression.Lambda<Func<TEntity, bool>>(lambdaBody, lambdaParam);
    }

    /// <summary>
    /// Filtering, sorting and paging driven by SearchPagingDto are left entirely to subclasses.
    /// </summary>
    public abstract Task<FilteredSortedResponseDto> GetFilteredSortedListAsync(IQueryable<TEntity> query, SearchPagingDto searchPagingDto);
    public abstract Task<FilteredSortedResponseDto> GetPagedListAsync(FilteredSortedQueryable<TEntity> queryable, SearchPagingDto searchPagingDto);

    public abstract Task<FilteredSortedResponseDto> GetPagedListAsync(FilteredSortedQueryable<TEntity, TEntity> queryable, SearchPagingDto searchPagingDto,
        Func<IList<TEntity>, IList<object>> selectMethod);


    public abstract Task<FilteredSortedQueryable<TEntity>> GetIQueryableFilteredAndSortedAsync(IQueryable<TEntity> query, SearchPagingDto searchPagingDto);

    public abstract IQueryable<TEntity> ApplyFilterAndSort(IQueryable<TEntity> query, SearchPagingDto searchPagingDto);
    public abstract IQueryable<TEntity> ApplyFilterAndSort(IQueryable<TEntity> query, ModelProperty[] properties, SearchPagingDto searchPagingDto);
    public abstract IQueryable<TEntity> ApplyOrderBy(IQueryable<TEntity> query, ModelProperty[] properties, List<OrderT> orderParameters);

    public abstract IQueryable<TEntity> ApplyColumnFilter(IQueryable<TEntity> query, ModelProperty[] properties, SearchPagingDto searchPagingDto);

}
