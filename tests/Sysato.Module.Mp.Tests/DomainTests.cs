/*
 * Checks the domain types by reflection. Each property of a source object gets its own value, and
 * CopyFrom and Clone, with copyAll false and then true, must carry each property over. Id and
 * CreatedAt are the exception: they stay as on a fresh instance unless copyAll is true. Further
 * tests pin the ids and names of MpAppType and the shape of SnUtil's serial numbers.
 */
using System.Text.RegularExpressions;

using Sysato.Module.Mp.Domain;
using Sysato.Module.Mp.Enumerations;
using Sysato.Module.Mp.Utils;

namespace Sysato.Module.Mp.Tests;

public class DomainTests {
	[Theory]
	[InlineData(typeof(MpApp))]
	[InlineData(typeof(MpPage))]
	[InlineData(typeof(MpPageWidget))]
	[InlineData(typeof(MpPageTemplateWidget))]
	[InlineData(typeof(MpWidgetType))]
	public void CopyFromAndCloneCopyIdAndCreatedAtOnlyWithCopyAll(Type type) {
		var source = Activator.CreateInstance(type)!;
		var blank = Activator.CreateInstance(type)!;
		var n = 0;
		foreach (var property in type.GetProperties()) {
			n++;
			// A string property gets its own name, a DateTime gets 2024-01-n, and any other
			// property gets n converted to its type. So the third property is the 3 of its type,
			// or 2024-01-03, and a type may have no more than 31 properties.
			property.SetValue(source, property.PropertyType == typeof(string) ? property.Name
				: property.PropertyType == typeof(DateTime) ? new DateTime(2024, 1, n)
				: Convert.ChangeType(n, property.PropertyType));
		}

		foreach (var copyAll in new[] { false, true }) {
			var copy = Activator.CreateInstance(type)!;
			type.GetMethod("CopyFrom")!.Invoke(copy, [source, copyAll]);
			var clone = type.GetMethod("Clone")!.Invoke(source, [copyAll])!;
			foreach (var result in new[] { copy, clone }) {
				foreach (var property in type.GetProperties()) {
					var copied = copyAll || property.Name is not ("Id" or "CreatedAt");
					// The expected value for an uncopied property comes from a blank instance, so
					// Id and CreatedAt must equal what the constructor leaves.
					Assert.Equal(property.GetValue(copied ? source : blank), property.GetValue(result));
				}
			}
		}
	}

	[Fact]
	public void MpAppTypeIdsAreWhatMpAppTypeStores() {
		Assert.Equal((1, "公众号"), (MpAppType.Mp.Id, MpAppType.Mp.Name));
		Assert.Equal((2, "小程序"), (MpAppType.Miniprogram.Id, MpAppType.Miniprogram.Name));
	}

	[Fact]
	public void SerialNumbersHaveTheirPrefixesTimeAndDigits() {
		var orderSn = SnUtil.CreateOrderSn();
		// The serial is "O", 17 time digits and 5 more digits, 23 characters in all.
		Assert.Matches(@"^O\d{17}\d{5}$", orderSn);
		// The time part must parse with this format and lie within one minute before now.
		var time = DateTime.ParseExact(orderSn.Substring(1, 17), "yyyyMMddHHmmssfff", null);
		Assert.InRange(DateTime.Now - time, TimeSpan.Zero, TimeSpan.FromMinutes(1));
		// The FI serial is the whole order serial followed by "F" and five digits.
		Assert.Matches("^" + Regex.Escape(orderSn) + @"F\d{5}$", SnUtil.CreateFISn(orderSn));
	}
}
