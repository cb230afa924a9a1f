/*
 * Database context for the module, built from options that add an int row version, take the domain
 * types from the assembly holding MpPage, and use MySQL with "sys".
 */
using System.Reflection;

using Sysato.EntityFramework;
using Sysato.Module.Mp.Domain;

namespace Sysato.Module.Mp;

public class MpDbContextReadonly : SysatoDbContext {
	public MpDbContextReadonly(SysatoDbContextOptionsBuilder<MpDbContextReadonly> builder) : base(builder.CreateOptions(false, builder.IntRowVersion(), builder.Domain(typeof(MpPage).Assembly), builder.UseMysql("sys"))) {
	}
}
