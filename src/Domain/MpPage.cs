/*
 * Holds one page of an app, linked to it through MpAppId, with text fields for URL, template,
 * settings and style. CopyFrom and Clone copy all ten fields declared on the class, and Id and
 * CreatedAt only when copyAll is true.
 */
namespace Sysato.Module.Mp.Domain;

/// <summary>
/// 公众号页面表
/// </summary>
public class MpPage : MpAggregateRoot {
	/// <summary>
	/// Same string as the table name in MpPageEntityTypeConfiguration.
	/// </summary>
	public const string EntityTargetType = "mp_page";

	/// <summary>
	/// 标签，名称/别名
	/// </summary>
	public string Label { get; set; } = default!;

	/// <summary>
	/// 页面名称
	/// </summary>
	public string Name { get; set; } = default!;

	/// <summary>
	/// 页面类型
	/// </summary>
	public string Type { get; set; } = default!;
	/// <summary>
	/// 页面地址
	/// </summary>
	public string Url { get; set; } = default!;

	/// <summary>
	/// 分类
	/// </summary>
	public string Catalog { get; set; } = default!;
	/// <summary>
	/// 模版
	/// </summary>
	public string Template { get; set; } = default!;

	/// <summary>
	/// 公众号应用ID
	/// </summary>
	public long MpAppId { get; set; } = default!;

	/// <summary>
	/// 配置
	/// </summary>
	public string Settings { get; set; } = default!;

	/// <summary>
	/// 样式
	/// </summary>
	public string Style { get; set; } = default!;

	/// <summary>
	/// 状态
	/// </summary>
	public int Status { get; set; } = default!;


	/// <summary>
	/// Overwrites this instance in place, and the string fields end up sharing the source's string
	/// references. A null other throws NullReferenceException on the first read.
	/// </summary>
	public void CopyFrom(MpPage other, bool copyAll = false) {
		this.Label = other.Label;
		this.Name = other.Name;
		this.Type = other.Type;
		this.Url = other.Url;
		this.Catalog = other.Catalog;
		this.Template = other.Template;
		this.MpAppId = other.MpAppId;
		this.Settings = other.Settings;
		this.Style = other.Style;
		this.Status = other.Status;
		// Without copyAll this instance keeps its own Id: with a source Id of 7 and a target Id of
		// 0, the target stays 0.
		if (copyAll) {
			this.Id = other.Id;
			this.CreatedAt = other.CreatedAt;

		}
	}

	/// <summary>
	/// Clone(false) of a page with Id 7 gives Id 0 and a default CreatedAt but the same MpAppId, so
	/// the copy still refers to the same app.
	/// </summary>
	public MpPage Clone(bool copyAll = false) {
		return new MpPage() {
			Label = this.Label,
			Name = this.Name,
			Type = this.Type,
			Url = this.Url,
			Catalog = this.Catalog,
			Template = this.Template,
			MpAppId = this.MpAppId,
			Settings = this.Settings,
			Style = this.Style,
			Status = this.Status,
			Id = copyAll ? this.Id : default!,
			CreatedAt = copyAll ? this.CreatedAt : default!,
		};
	}
}
