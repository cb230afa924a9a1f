/*
 * Runs read-only queries over one entity type. Each query starts from the context's set with
 * change tracking off and drops soft-deleted rows when the type supports that. GetQuery then adds
 * one Include per selector it receives, and an empty selector list adds none.
 */
using System.Linq.Expressions;
using Sysato.EntityFramework;

using Microsoft.EntityFrameworkCore;
using Moonlit.Data;
using Moonlit.Linq.Expressions;

namespace Sysato.Module.Mp;


public class EFMpQueryBase<TEntity> : IMpQuery<TEntity>, Moonlit.DependencyInjection.ITransientDependency where TEntity : MpAggregateRoot {
	MpDbContextReadonly dbContext;
	public EFMpQueryBase(MpDbContextReadonly dbContext) {
		this.dbContext = dbContext;
	}

	private IQueryable<TEntity> Table => this.Context.Set<TEntity>().AsNoTracking();
	protected virtual IQueryable<TEntity> GetEntities() {
		var query = this.Table;
		// Checked per TEntity: only types implementing IDeleteableEntity get the
		// IsDeleted-equals-false filter, and other types return every row.
		if (typeof(IDeleteableEntity).IsAssignableFrom(typeof(TEntity))) {
			query = query.Where(ExpressionUtility.Equals<TEntity, bool>("IsDeleted", false));
		}

		return query;
	}

	private DbContext Context => this.dbContext;

	public virtual IQueryable<TEntity> GetQuery(params Expression<Func<TEntity, object?>>[] propertySelectors) {
		var query = this.GetEntities();
		foreach (var item in propertySelectors) {
			query = query.Include(item);
		}

		return query;
	}
}
