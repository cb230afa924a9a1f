// Stand-in for the maker's framework, which no registry serves.
namespace Moonlit.Data;

/// <summary>
/// An entity with a key.
/// </summary>
public interface IKeyObject<TKey> {
	TKey Id { get; set; }
}

/// <summary>
/// An entity with a creation time.
/// </summary>
public interface ICreatedAt {
	DateTime CreatedAt { get; set; }
}

/// <summary>
/// An entity deleted softly through a bool property named IsDeleted.
/// </summary>
public interface IDeleteableEntity {
}
