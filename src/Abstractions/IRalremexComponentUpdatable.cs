/*
 * Marker extending the generic component interface; it declares no members itself.
 */
namespace Ralremex.Base.Abstractions;

public interface IRalremexComponentUpdatable<T> : IRalremexComponent<T>
{
}
