/*
 * Contract for reading one aggregate type as a composable query, with optional included
 * properties.
 */
using System.Linq.Expressions;

namespace Sysato.Module.Mp;

public interface IMpQuery<TEntity> where TEntity : MpAggregateRoot {
	IQueryable<TEntity> GetQuery(params Expression<Func<TEntity, object?>>[] propertySelectors);
}
