/*
 * Generic marker over IRalremexComponent that declares no members of its own.
 */
namespace Ralremex.Base.Abstractions;

public interface IRalremexComponent<T> : IRalremexComponent
{
}
