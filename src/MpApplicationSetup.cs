/*
 * Registers MpDbContextReadonly with the service container at boot, using AddDbContext's default
 * scoped lifetime.
 */
using Sysato.EntityFramework;

using Microsoft.Extensions.DependencyInjection;
namespace Sysato.Module.Mp;

public class MpApplicationSetup : Moonlit.Boot.IApplicationSetup {
	public void Setup(Moonlit.Boot.IBootSetupContext context) {
		context.Services.AddDbContext<MpDbContextReadonly>();
	}
}
