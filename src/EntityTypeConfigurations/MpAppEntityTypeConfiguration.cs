/*
 * Maps MpApp to the mp_app table, binding each property to a snake_case column; the table name
 * equals MpApp.EntityTargetType.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Sysato.Module.Mp.Domain;

namespace Sysato.Module.Mp.EntityTypeConfigurations;

public class MpAppEntityTypeConfiguration : IEntityTypeConfiguration<MpApp> {
	public void Configure(EntityTypeBuilder<MpApp> builder) {
		builder.ToTable("mp_app");

		// Id and CreatedAt are inherited from MpAggregateRoot but mapped in each configuration, so
		// a renamed column must change in all of them.
		builder.Property(x => x.Id).HasColumnName("id");
		builder.Property(x => x.AppId).HasColumnName("app_id");
		builder.Property(x => x.Label).HasColumnName("label");
		builder.Property(x => x.Type).HasColumnName("type");
		builder.Property(x => x.Status).HasColumnName("status");
		builder.Property(x => x.CreatedAt).HasColumnName("created_at");
	}
}
