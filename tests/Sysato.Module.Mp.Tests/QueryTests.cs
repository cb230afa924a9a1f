/*
 * Runs the module against a MySQL database found through the connection string "sys".
 * ModuleFixture boots the host once for each test class, clears the rows with the test ids from
 * five tables, and inserts raw rows whose columns are the names of an anonymous object's
 * properties. Each test inserts its own rows, then reads them in a fresh scope through MpPageQuery
 * or IMpQuery<T>. Together they check filtering by app id, that pages are cached until
 * RemovePagesByAppId, and that IMpQuery reads map every column and track nothing.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Moonlit.Boot;
using MySqlConnector;
using Sysato.Module.Mp.Domain;
using Sysato.Module.Mp.Query;

namespace Sysato.Module.Mp.Tests;

/// <summary>
/// Boots the module as the example does, on the MariaDB that .ci/run starts; the rows that its tests insert are deleted first, by id.
/// </summary>
public class ModuleFixture : IDisposable {
	/// <summary>
	/// One provider is shared by all tests of the class, so its singleton cache keeps entries from
	/// one read to the next; Dispose releases it.
	/// </summary>
	public ServiceProvider Services { get; } = BootHost.Start(typeof(MpApplicationSetup).Assembly);

	public ModuleFixture() {
		foreach (var table in new[] { "mp_app", "mp_page", "mp_page_widget", "mp_page_template_widget", "mp_widget_type" }) {
			// Clearing up front means rows left by an earlier run cannot clash with the ids the
			// tests insert. The list covers every id they use: pages 9001, 9002, 9011 and 9012,
			// and 9021 in the other tables.
			this.Execute($"DELETE FROM {table} WHERE id IN (9001, 9002, 9011, 9012, 9021)");
		}
	}

	/// <summary>
	/// Inserts a row whose property names are its column names.
	/// </summary>
	public void Insert(string table, object row) {
		var columns = row.GetType().GetProperties();
		// Table and column names go into the SQL text, while values go as parameters. For example,
		// new { id, status = 1 } gives INSERT INTO t (id, status) VALUES (@id, @status), and
		// @params becomes the column params.
		this.Execute($"INSERT INTO {table} ({string.Join(", ", columns.Select(x => x.Name))}) VALUES ({string.Join(", ", columns.Select(x => "@" + x.Name))})",
			columns.Select(x => new MySqlParameter(x.Name, x.GetValue(row))).ToArray());
	}

	private void Execute(string sql, params MySqlParameter[] parameters) {
		// Each statement opens its own connection, using the configuration that the booted host
		// read.
		using var connection = new MySqlConnection(this.Services.GetRequiredService<IConfiguration>().GetConnectionString("sys"));
		connection.Open();
		using var command = new MySqlCommand(sql, connection);
		command.Parameters.AddRange(parameters);
		command.ExecuteNonQuery();
	}

	public void Dispose() {
		this.Services.Dispose();
	}
}

public class QueryTests : IClassFixture<ModuleFixture> {
	private static readonly DateTime CreatedAt = new DateTime(2024, 5, 6, 7, 8, 9);
	private ModuleFixture fixture;

	public QueryTests(ModuleFixture fixture) {
		this.fixture = fixture;
	}

	/// <summary>
	/// Each call makes a new scope, but the cache is a singleton, so a cached result outlives the
	/// scope.
	/// </summary>
	private async Task<List<MpPage>> GetPages(long appId, bool removeFirst = false) {
		using var scope = this.fixture.Services.CreateScope();
		var query = scope.ServiceProvider.GetRequiredService<MpPageQuery>();
		// Removing first drops the app's cached pages, so the read that follows goes to the
		// database.
		if (removeFirst) {
			await query.RemovePagesByAppId(appId);
		}

		return await query.GetPagesByAppId(appId);
	}

	private void InsertPage(long id, long appId) {
		this.fixture.Insert("mp_page", new { id, label = "Home", name = "home", type = "index", url = "/pages/home", catalog = "main", template = "tpl", mp_app_id = appId, settings = "{}", style = "color:red", status = 1, created_at = CreatedAt });
	}

	[Fact]
	public async Task GetPagesByAppIdReadsThatAppsPagesOnly() {
		this.InsertPage(9001, 9001);
		this.InsertPage(9002, 9002);

		var page = Assert.Single(await this.GetPages(9001));
		// Strict equivalence fails on any property that is unmapped or read wrongly.
		Assert.Equivalent(new MpPage { Id = 9001, Label = "Home", Name = "home", Type = "index", Url = "/pages/home", Catalog = "main", Template = "tpl", MpAppId = 9001, Settings = "{}", Style = "color:red", Status = 1, CreatedAt = CreatedAt }, page, strict: true);
		// No page belongs to app 9003, so an id without rows gives an empty list.
		Assert.Empty(await this.GetPages(9003));
	}

	[Fact]
	public async Task PagesAreServedFromTheCacheUntilRemoved() {
		this.InsertPage(9011, 9011);
		Assert.Single(await this.GetPages(9011));

		// The second page is written straight to the table, so the cached list for 9011 still
		// holds one page.
		this.InsertPage(9012, 9011);
		Assert.Single(await this.GetPages(9011));
		// Only after removal does the read see both pages; the ids are sorted because the test
		// assumes no order.
		Assert.Equal(new long[] { 9011, 9012 }, (await this.GetPages(9011, removeFirst: true)).Select(x => x.Id).Order());
	}

	[Fact]
	public void MpQueryReadsTheOtherTablesUntracked() {
		this.fixture.Insert("mp_app", new { id = 9021, app_id = "wx9021", label = "Shop", type = 2, status = 1, created_at = CreatedAt });
		// No page row 9022 exists; only the stored value is compared.
		this.fixture.Insert("mp_page_widget", new { id = 9021, label = "Banner", mp_app_id = 9021, mp_page_id = 9022, type = "banner", @params = "{}", style = "s", status = 1, sort_index = 3, created_at = CreatedAt });
		this.fixture.Insert("mp_page_template_widget", new { id = 9021, widget_type = "banner", @params = "{}", style = "s", status = 1, created_at = CreatedAt });
		this.fixture.Insert("mp_widget_type", new { id = 9021, label = "Banner", name = "banner", component = "Banner", setting_component = "BannerSetting", catalog = "basic", status = 1, @params = "{}", style = "s", icon = "i", sort_index = 4, created_at = CreatedAt });

		using var scope = this.fixture.Services.CreateScope();
		// Reads row 9021 through the entity's IMpQuery in this one scope.
		T Read<T>() where T : MpAggregateRoot => scope.ServiceProvider.GetRequiredService<IMpQuery<T>>().GetQuery().Single(x => x.Id == 9021);
		Assert.Equivalent(new MpApp { Id = 9021, AppId = "wx9021", Label = "Shop", Type = 2, Status = 1, CreatedAt = CreatedAt }, Read<MpApp>(), strict: true);
		Assert.Equivalent(new MpPageWidget { Id = 9021, Label = "Banner", MpAppId = 9021, MpPageId = 9022, Type = "banner", Params = "{}", Style = "s", Status = 1, SortIndex = 3, CreatedAt = CreatedAt }, Read<MpPageWidget>(), strict: true);
		Assert.Equivalent(new MpPageTemplateWidget { Id = 9021, WidgetType = "banner", Params = "{}", Style = "s", Status = 1, CreatedAt = CreatedAt }, Read<MpPageTemplateWidget>(), strict: true);
		Assert.Equivalent(new MpWidgetType { Id = 9021, Label = "Banner", Name = "banner", Component = "Banner", SettingComponent = "BannerSetting", Catalog = "basic", Status = 1, Params = "{}", Style = "s", Icon = "i", SortIndex = 4, CreatedAt = CreatedAt }, Read<MpWidgetType>(), strict: true);
		// The scope's MpDbContextReadonly has no tracked entries, which the test takes as proof
		// the reads above were untracked.
		Assert.Empty(scope.ServiceProvider.GetRequiredService<MpDbContextReadonly>().ChangeTracker.Entries());
	}
}
