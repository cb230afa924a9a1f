/*
 * Holds a widget type name with its parameter, style and status values, and carries no app or page
 * ID, unlike MpPageWidget. CopyFrom and Clone copy these four values, plus Id and CreatedAt only
 * when copyAll is true.
 */
namespace Sysato.Module.Mp.Domain;

/// <summary>
/// 页面模版小部件（内置小部件）
/// </summary>
public class MpPageTemplateWidget : MpAggregateRoot {
	/// <summary>
	/// Equal to the table name in this entity's type configuration.
	/// </summary>
	public const string EntityTargetType = "mp_page_template_widget";
	/// <summary>
	/// 小部件类型
	/// </summary>
	public string WidgetType { get; set; } = default!;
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


	public void CopyFrom(MpPageTemplateWidget other, bool copyAll = false) {
		this.WidgetType = other.WidgetType;
		this.Params = other.Params;
		this.Style = other.Style;
		this.Status = other.Status;
		if (copyAll) {
			this.Id = other.Id;
			this.CreatedAt = other.CreatedAt;

		}
	}

	public MpPageTemplateWidget Clone(bool copyAll = false) {
		return new MpPageTemplateWidget() {
			WidgetType = this.WidgetType,
			Params = this.Params,
			Style = this.Style,
			Status = this.Status,
			Id = copyAll ? this.Id : default!,
			CreatedAt = copyAll ? this.CreatedAt : default!,
		};
	}
}
