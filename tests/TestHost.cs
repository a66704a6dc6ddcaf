using Microsoft.Extensions.DependencyInjection;
using Ralremex.Base.Abstractions;
using Ralremex.Base.Blazor.Extents;

namespace Ralremex.Base.Blazor.Tests;

public static class TestHost
{
    // ServiceCollectionExtent registers into the first collection of the process only: every context copies this one.
    public static readonly ServiceCollection Services = new();

    static TestHost()
    {
        Services.RegisterRalremexInputTypeFactory<GeneralInputTypeFactory>();
        Services.RegisterRalremexInputTypeFactory<ExtraInputTypeFactory>();
    }

    public static BunitContext NewContext(Task? configGate = null)
    {
        var context = new BunitContext();
        foreach (var descriptor in Services)
            context.Services.Add(descriptor);
        context.Services.AddSingleton<IRalremexComponentConfigFactory>(new ConfigFactory(configGate));
        return context;
    }
}
