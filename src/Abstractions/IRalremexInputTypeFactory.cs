namespace Ralremex.Base.Abstractions;

public interface IRalremexInputTypeFactory
{
    /// <returns>The component type of the input, or null when this factory does not know the name.</returns>
    Type? GetType(string inputName);
}
