// Stand-in for the maker's framework, which no registry serves; hands on to EF Core and Pomelo's MySQL provider.
using System.Reflection;

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;

namespace Sysato.EntityFramework;

/// <summary>
/// EF Core's options, with the assemblies whose configurations make the model.
/// </summary>
public class SysatoDbContextOptions {
	public SysatoDbContextOptions(DbContextOptionsBuilder builder) {
		this.Builder = builder;
	}

	public DbContextOptionsBuilder Builder { get; }
	public List<Assembly> Domains { get; } = new();
	public bool IntRowVersion { get; set; }
}

public class SysatoDbContext : DbContext {
	private SysatoDbContextOptions options;

	public SysatoDbContext(SysatoDbContextOptions options) : base(options.Builder.Options) {
		this.options = options;
	}

	protected override void OnModelCreating(ModelBuilder modelBuilder) {
		foreach (var assembly in this.options.Domains) {
			modelBuilder.ApplyConfigurationsFromAssembly(assembly);
		}
		if (this.options.IntRowVersion) {
			foreach (var entityType in modelBuilder.Model.GetEntityTypes()) {
				var rowVersion = entityType.FindProperty("RowVersion");
				if (rowVersion?.ClrType == typeof(int)) {
					rowVersion.IsConcurrencyToken = true;
				}
			}
		}
	}
}

/// <summary>
/// Builds a context's options from parts; the connection strings come from configuration.
/// </summary>
public class SysatoDbContextOptionsBuilder<TContext> where TContext : DbContext {
	private IConfiguration configuration;
	private ServerVersion? serverVersion;

	public SysatoDbContextOptionsBuilder(IConfiguration configuration) {
		this.configuration = configuration;
	}

	/// <summary>
	/// Without tracking, what a query returns is not tracked.
	/// </summary>
	public SysatoDbContextOptions CreateOptions(bool tracking, params Action<SysatoDbContextOptions>[] parts) {
		var builder = new DbContextOptionsBuilder<TContext>()
			.UseQueryTrackingBehavior(tracking ? QueryTrackingBehavior.TrackAll : QueryTrackingBehavior.NoTracking);
		var options = new SysatoDbContextOptions(builder);
		foreach (var part in parts) {
			part(options);
		}

		return options;
	}

	/// <summary>
	/// An int property named RowVersion is a concurrency token.
	/// </summary>
	public Action<SysatoDbContextOptions> IntRowVersion() {
		return x => x.IntRowVersion = true;
	}

	/// <summary>
	/// The model applies every IEntityTypeConfiguration of the assembly.
	/// </summary>
	public Action<SysatoDbContextOptions> Domain(Assembly assembly) {
		return x => x.Domains.Add(assembly);
	}

	/// <summary>
	/// Connects to ConnectionStrings:name, with the server version detected on first use.
	/// </summary>
	public Action<SysatoDbContextOptions> UseMysql(string name) {
		return x => {
			var connectionString = this.configuration.GetConnectionString(name);
			x.Builder.UseMySql(connectionString, this.serverVersion ??= ServerVersion.AutoDetect(connectionString));
		};
	}
}
