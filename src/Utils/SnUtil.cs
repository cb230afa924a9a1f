namespace Sysato.Module.Mp.Utils;

/// <summary>
/// SN工具类
/// </summary>
public class SnUtil {
	/// <summary>
	/// 创建订单号
	/// </summary>
	/// <returns></returns>
	public static string CreateOrderSn() {
		// Prefix, 17-digit local timestamp to the millisecond, then a 5-digit number in
		// 10000..99998 (upper bound exclusive). Example: O20240101120000123 + 54321 gives 23
		// characters.
		return "O" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + new Random().Next(10000, 99999);
	}

	/// <summary>
	/// 创建财务流水单号
	/// </summary>
	/// <returns></returns>
	public static string CreateFISn(string orderSn) {
		// Appends "F" and another 5-digit number, so a finance serial is the order serial plus 6
		// characters.
		return orderSn + "F" + new Random().Next(10000, 99999);
	}
}
