/*
 * Supplies input configs by name: "document" gets a file-input config accepting .txt and .pdf, and
 * any other name gets null.
 */
using Ralremex.Base.Abstractions;
using Ralremex.Base.Blazor.Configs;

namespace Example.Models;

public class ExampleConfigFactory : IRalremexComponentConfigFactory
{
    public Task<IRalremexComponentConfig?> GetConfig(string configName)
    {
        IRalremexComponentConfig? config = configName == "document"
            ? new RalremexBasicHTMLFileInputConfig { Accept = ".txt,.pdf" }
            : null;
        return Task.FromResult(config);
    }
}
