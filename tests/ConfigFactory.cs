/*
 * Test config factory: each lookup first awaits the optional gate, which lets tests hold the form
 * in its loading state, and only "fichier" yields a .txt file config.
 */
using Ralremex.Base.Abstractions;
using Ralremex.Base.Blazor.Configs;

namespace Ralremex.Base.Blazor.Tests;

public class ConfigFactory : IRalremexComponentConfigFactory
{
    private readonly Task? _gate;

    public ConfigFactory(Task? gate) => _gate = gate;

    public async Task<IRalremexComponentConfig?> GetConfig(string configName)
    {
        if (_gate is not null)
            await _gate;
        return configName == "fichier" ? new RalremexBasicHTMLFileInputConfig { Accept = ".txt" } : null;
    }
}
