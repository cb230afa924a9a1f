/*
 * Describes a widget kind: its Label, Name, Component and SettingComponent strings, Catalog,
 * Status, Params, Style, Icon and SortIndex. CopyFrom overwrites an existing instance and Clone
 * builds a new one, and both cover all ten of these values. Id and CreatedAt move only when
 * copyAll is true.
 */
namespace Sysato.Module.Mp.Domain;

/// <summary>
/// 页面小部件类型-内置
/// </summary>
public class MpWidgetType : MpAggregateRoot {
	/// <summary>
	/// Matches mp_widget_type in MpWidgetTypeEntityTypeConfiguration.
	/// </summary>
	public const string EntityTargetType = "mp_widget_type";
	/// <summary>
	/// 标签，名称/别名
	/// </summary>
	public string Label { get; set; } = default!;
	/// <summary>
	/// 类型
	/// </summary>
	public string Name { get; set; } = default!;
	/// <summary>
	/// 组件
	/// </summary>
	public string Component { get; set; } = default!;
	/// <summary>
	/// 设置页-组件
	/// </summary>
	public string SettingComponent { get; set; } = default!;
	/// <summary>
	/// 分类
	/// </summary>
	public string Catalog { get; set; } = default!;

	/// <summary>
	/// 状态
	/// </summary>
	public int Status { get; set; } = default!;
	/// <summary>
	/// 参数
	/// </summary>
	public string Params { get; set; } = default!;
	/// <summary>
	/// 样式
	/// </summary>
	public string Style { get; set; } = default!;
	/// <summary>
	/// 图标
	/// </summary>
	public string Icon { get; set; } = default!;
	public int SortIndex { get; set; }


	/// <summary>
	/// Fields are assigned one by one, so a property added to the class must also be added here, in
	/// Clone and in the entity configuration, or it is silently left out.
	/// </summary>
	public void CopyFrom(MpWidgetType other, bool copyAll = false) {
		this.Label = other.Label;
		this.Name = other.Name;
		this.Component = other.Component;
		this.SettingComponent = other.SettingComponent;
		this.Catalog = other.Catalog;
		this.Status = other.Status;
		this.Params = other.Params;
		this.Style = other.Style;
		this.Icon = other.Icon;
		this.SortIndex = other.SortIndex;
		// With copyAll true the Id is taken too: an other.Id of 12 sets this.Id to 12, so both
		// objects then name the same row.
		if (copyAll) {
			this.Id = other.Id;
			this.CreatedAt = other.CreatedAt;

		}
	}

	public MpWidgetType Clone(bool copyAll = false) {
		return new MpWidgetType() {
			Label = this.Label,
			Name = this.Name,
			Component = this.Component,
			SettingComponent = this.SettingComponent,
			Catalog = this.Catalog,
			Status = this.Status,
			Params = this.Params,
			Style = this.Style,
			Icon = this.Icon,
			SortIndex = this.SortIndex,
			Id = copyAll ? this.Id : default!,
			CreatedAt = copyAll ? this.CreatedAt : default!,
		};
	}
}
