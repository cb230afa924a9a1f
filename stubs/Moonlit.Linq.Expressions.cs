// Stand-in for the maker's framework, which no registry serves.
using System.Linq.Expressions;

namespace Moonlit.Linq.Expressions;

public static class ExpressionUtility {
	/// <summary>
	/// Builds x => x.propertyName == value.
	/// </summary>
	public static Expression<Func<TEntity, bool>> Equals<TEntity, TValue>(string propertyName, TValue value) {
		var x = Expression.Parameter(typeof(TEntity), "x");
		var body = Expression.Equal(Expression.Property(x, propertyName), Expression.Constant(value, typeof(TValue)));
		return Expression.Lambda<Func<TEntity, bool>>(body, x);
	}
}
