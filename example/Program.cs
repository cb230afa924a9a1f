// Does the host's part: boots the module and prints the pages of the app whose id is given.
using Microsoft.Extensions.DependencyInjection;
using Moonlit.Boot;
using Sysato.Module.Mp;
using Sysato.Module.Mp.Query;

if (args.Length != 1 || !long.TryParse(args[0], out var appId)) {
	Console.WriteLine("usage: dotnet run --project example -- <appId>");
	return 1;
}

using var services = BootHost.Start(typeof(MpApplicationSetup).Assembly);
using var scope = services.CreateScope();
var pages = await scope.ServiceProvider.GetRequiredService<MpPageQuery>().GetPagesByAppId(appId);
foreach (var page in pages) {
	Console.WriteLine($"{page.Id}\t{page.Name}\t{page.Label}\t{page.Type}\t{page.Url}\t{page.Status}");
}

return 0;
