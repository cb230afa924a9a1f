// Stand-in for the maker's framework, which no registry serves; hands on to Microsoft's HybridCache.
using Microsoft.Extensions.Caching.Hybrid;

namespace Moonlit.Caching;

public interface IHybridCache {
	Task<T> GetOrCreateAsync<T>(string key, Func<CancellationToken, Task<T>> factory, TimeSpan expiration);
	Task RemoveAsync(string key);
}

public class HybridCacheAdapter : IHybridCache {
	private HybridCache cache;

	public HybridCacheAdapter(HybridCache cache) {
		this.cache = cache;
	}

	/// <summary>
	/// The entry expires after the given time in the local cache as well.
	/// </summary>
	public async Task<T> GetOrCreateAsync<T>(string key, Func<CancellationToken, Task<T>> factory, TimeSpan expiration) {
		var options = new HybridCacheEntryOptions { Expiration = expiration, LocalCacheExpiration = expiration };
		return await this.cache.GetOrCreateAsync(key, async cancel => await factory(cancel), options);
	}

	public async Task RemoveAsync(string key) {
		await this.cache.RemoveAsync(key);
	}
}
