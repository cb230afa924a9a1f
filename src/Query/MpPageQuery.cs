/*
 * Reads an app's pages through IMpQuery and keeps the list in a hybrid cache keyed by app ID, with
 * a one-hour span. RemovePagesByAppId deletes the same key, so the next read runs the query again.
 */
using Sysato.Module.Mp.Domain;

using Moonlit.Caching;

namespace Sysato.Module.Mp.Query;

public class MpPageQuery : Moonlit.DependencyInjection.ITransientDependency {
	private IMpQuery<MpPage> mpPageQuery;
	private IHybridCache hybridCache;

	public MpPageQuery(IMpQuery<MpPage> mpPageQuery, IHybridCache hybridCache) {
		this.mpPageQuery = mpPageQuery;
		this.hybridCache = hybridCache;
	}

	public async Task RemovePagesByAppId(long appId) {
		await hybridCache.RemoveAsync(this.GetPagesByAppIdCacheKey(appId));
	}

	public async Task<List<MpPage>> GetPagesByAppId(long appId) {
		return await hybridCache.GetOrCreateAsync(this.GetPagesByAppIdCacheKey(appId), async s => {
			return mpPageQuery.GetQuery()
				.Where(x => x.MpAppId == appId)
				.ToList();
		}, TimeSpan.FromHours(1));
	}

	private string GetPagesByAppIdCacheKey(long appId) {
		// For an appId of 42 the key is mp_page:appid-42.
		return $"mp_page:appid-{appId}";
	}
}
