/*
 * Base entity for the module's domain classes, supplying a long Id and CreatedAt.
 */
using Moonlit.Data;
using Moonlit.Domain;

namespace Sysato.Module.Mp;

public class MpAggregateRoot : DomainEntity, IKeyObject<long>, ICreatedAt {
	public long Id { get; set; }
	public DateTime CreatedAt { get; set; }
}
