/*
 * Holds one widget placed on a page, tied to both an app through MpAppId and a page through
 * MpPageId, with its type, parameter, style, status and SortIndex. CopyFrom and Clone copy these
 * fields, and Id and CreatedAt only when copyAll is true.
 */
namespace Sysato.Module.Mp.Domain;

/// <summary>
/// 页面小部件（含内置小部件）
/// </summary>
public class MpPageWidget : MpAggregateRoot {
	public const string EntityTargetType = "mp_page_widget";
	/// <summary>
	/// 标签，名称/别名
	/// </summary>
	public string Label { get; set; } = default!;
	/// <summary>
	/// 公众号应用ID
	/// </summary>
	public long MpAppId { get; set; } = default!;
	/// <summary>
	/// 公众号页面ID
	/// </summary>
	public long MpPageId { get; set; } = default!;
	/// <summary>
	/// 小部件类型
	/// </summary>
	public string Type { get; set; } = default!;
	/// <summary>
	/// 参数
	/// </summary>
	public string Params { get; set; } = default!;
	/// <summary>
	/// 样式
	/// </summary>
	public string Style { get; set; } = default!;

	/// <summary>
	/// 状态
	/// </summary>
	public int Status { get; set; } = default!;
	/// <summary>
	/// Both CopyFrom and Clone copy this value, so a duplicated widget keeps its position value: 3
	/// stays 3.
	/// </summary>
	public int SortIndex { get; set; }


	public void CopyFrom(MpPageWidget other, bool copyAll = false) {
		this.Label = other.Label;
		this.MpAppId = other.MpAppId;
		this.MpPageId = other.MpPageId;
		this.Type = other.Type;
		this.Params = other.Params;
		this.Style = other.Style;
		this.Status = other.Status;
		this.SortIndex = other.SortIndex;
		if (copyAll) {
			this.Id = other.Id;
			this.CreatedAt = other.CreatedAt;

		}
	}

	/// <summary>
	/// Clone(false) keeps MpPageId, so the copy still points at the same page; set MpPageId
	/// afterwards to place the copy elsewhere.
	/// </summary>
	public MpPageWidget Clone(bool copyAll = false) {
		return new MpPageWidget() {
			Label = this.Label,
			MpAppId = this.MpAppId,
			MpPageId = this.MpPageId,
			Type = this.Type,
			Params = this.Params,
			Style = this.Style,
			Status = this.Status,
			SortIndex = this.SortIndex,
			Id = copyAll ? this.Id : default!,
			CreatedAt = copyAll ? this.CreatedAt : default!,
		};
	}
}
