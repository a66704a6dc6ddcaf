/*
 * Untyped contract for inputs: a config, and async get and set of their value as object.
 */
namespace Ralremex.Base.Abstractions;

public interface IRalremexComponent
{
    IRalremexComponentConfig? Config { get; set; }

    Task<object?> GetDataBasic();
    Task SetDataBasic(object? data);
}
