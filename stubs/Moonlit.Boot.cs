// Stand-in for the maker's framework and the host that loads a module, which no registry serves.
using System.Reflection;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Moonlit.Caching;
using Moonlit.DependencyInjection;
using Sysato.EntityFramework;

namespace Moonlit.Boot;

public interface IApplicationSetup {
	void Setup(IBootSetupContext context);
}

public interface IBootSetupContext {
	IServiceCollection Services { get; }
}

/// <summary>
/// Does the host's part: registers the framework's services and the modules' ITransientDependency
/// classes, then runs each module's IApplicationSetup.
/// </summary>
public class BootHost : IBootSetupContext {
	public IServiceCollection Services { get; } = new ServiceCollection();

	public static ServiceProvider Start(params Assembly[] modules) {
		var host = new BootHost();
		var configuration = new ConfigurationBuilder()
			.AddJsonFile(Path.Combine(AppContext.BaseDirectory, "appsettings.json"), optional: true)
			.AddEnvironmentVariables()
			.Build();
		host.Services.AddSingleton<IConfiguration>(configuration);
		host.Services.AddHybridCache();
		host.Services.AddSingleton<IHybridCache, HybridCacheAdapter>();
		host.Services.AddSingleton(typeof(SysatoDbContextOptionsBuilder<>));

		var types = modules.SelectMany(x => x.GetTypes()).Where(x => x.IsClass && !x.IsAbstract).ToList();
		foreach (var type in types.Where(typeof(ITransientDependency).IsAssignableFrom)) {
			host.Services.AddTransient(type);
			foreach (var face in type.GetInterfaces().Where(x => x != typeof(ITransientDependency))) {
				host.Services.AddTransient(type.IsGenericTypeDefinition ? face.GetGenericTypeDefinition() : face, type);
			}
		}
		foreach (var type in types.Where(typeof(IApplicationSetup).IsAssignableFrom)) {
			((IApplicationSetup)Activator.CreateInstance(type)!).Setup(host);
		}

		return host.Services.BuildServiceProvider();
	}
}
