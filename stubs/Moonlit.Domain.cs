// Stand-in for the maker's framework, which no registry serves.
namespace Moonlit.Domain;

/// <summary>
/// Base of the domain's entities.
/// </summary>
public abstract class DomainEntity {
}

/// <summary>
/// A fixed set of values, each with an id and a name.
/// </summary>
public abstract class Enumeration {
	protected Enumeration(int id, string name) {
		this.Id = id;
		this.Name = name;
	}

	public int Id { get; }
	public string Name { get; }
}
