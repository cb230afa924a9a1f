/*
 * Declares the two app types as Enumeration instances, Mp with id 1 and Miniprogram with id 2,
 * both tagged "default" under the dictionary code mp_app_type.
 */
using System.ComponentModel.DataAnnotations;

using Moonlit;
using Moonlit.Domain;

namespace Sysato.Module.Mp.Enumerations;

/// <summary>
/// 应用类型
/// </summary>
[TypeAlias("MpAppType")]
[Display(Name = "应用类型")]
public class MpAppType : Enumeration {
	public const string DictCode = "mp_app_type";

	public MpAppType(int id, string name) : base(id, name) {
	}

	[DictItem("default")]
	public static MpAppType Mp = new MpAppType(1, "公众号");

	[DictItem("default")]
	public static MpAppType Miniprogram = new MpAppType(2, "小程序");
}
