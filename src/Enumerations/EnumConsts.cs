/*
 * Declares an empty class with no members in the enumerations namespace.
 */
namespace Sysato.Module.Mp.Enumerations;

public class EnumConsts {
}
