// Stand-in for the maker's framework, which no registry serves: the attributes that MpAppType uses.
namespace Moonlit;

/// <summary>
/// Names a type under an alias.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class TypeAliasAttribute : Attribute {
	public TypeAliasAttribute(string alias) {
	}
}

/// <summary>
/// Marks an enumeration value as an item of the named dictionary group.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class DictItemAttribute : Attribute {
	public DictItemAttribute(string group) {
	}
}
