/*
 * Resolves a component config asynchronously from its name; the result may be null.
 */
namespace Ralremex.Base.Abstractions;

public interface IRalremexComponentConfigFactory
{
    Task<IRalremexComponentConfig?> GetConfig(string configName);
}
