/*
 * Holds one app record and gives two ways to duplicate it: CopyFrom overwrites an existing
 * instance and Clone builds a new one. Both leave Id and CreatedAt alone unless copyAll is true.
 */
namespace Sysato.Module.Mp.Domain;

/// <summary>
/// 公众号应用表
/// </summary>
public class MpApp : MpAggregateRoot {
	/// <summary>
	/// Matches the mp_app table name set in MpAppEntityTypeConfiguration.
	/// </summary>
	public const string EntityTargetType = "mp_app";
	/// <summary>
	/// app_id
	/// </summary>
	public string AppId { get; set; } = default!;

	/// <summary>
	/// 标签，名称/别名
	/// </summary>
	public string Label { get; set; } = default!;
	/// <summary>
	/// 类型
	/// </summary>
	public int Type { get; set; } = default!;

	/// <summary>
	/// 状态
	/// </summary>
	public int Status { get; set; } = default!;


	public void CopyFrom(MpApp other, bool copyAll = false) {
		this.AppId = other.AppId;
		this.Label = other.Label;
		this.Type = other.Type;
		this.Status = other.Status;
		if (copyAll) {
			this.Id = other.Id;
			this.CreatedAt = other.CreatedAt;

		}
	}

	/// <summary>
	/// With copyAll false the clone gets Id 0 and a default CreatedAt, so it carries no identity
	/// from its source.
	/// </summary>
	public MpApp Clone(bool copyAll = false) {
		return new MpApp() {
			AppId = this.AppId,
			Label = this.Label,
			Type = this.Type,
			Status = this.Status,
			Id = copyAll ? this.Id : default!,
			CreatedAt = copyAll ? this.CreatedAt : default!,
		};
	}
}
