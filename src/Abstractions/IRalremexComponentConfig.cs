/*
 * CSS class and inline style that a component config exposes, both read-only.
 */
namespace Ralremex.Base.Abstractions;

public interface IRalremexComponentConfig
{
    string? Class { get; }
    string? Style { get; }
}
