// Stand-in for the maker's framework, which no registry serves.
namespace Moonlit.DependencyInjection;

/// <summary>
/// Marks a class that the host registers as transient, for itself and for its interfaces.
/// </summary>
public interface ITransientDependency {
}
