/*
 * Builds a bUnit context that registers the general and Extra input-type factories, plus a
 * ConfigFactory that waits on the optional gate.
 */
using Microsoft.Extensions.DependencyInjection;
using Ralremex.Base.Abstractions;
using Ralremex.Base.Blazor.Extents;

namespace Ralremex.Base.Blazor.Tests;

public static class TestHost
{
    public static BunitContext NewContext(Task? configGate = null)
    {
        var context = new BunitContext();
        context.Services.RegisterRalremexInputTypeFactory<GeneralInputTypeFactory>();
        // Adds no second factory service, yet the general factory still answers "Extra".
        context.Services.RegisterRalremexInputTypeFactory<ExtraInputTypeFactory>();
        context.Services.AddSingleton<IRalremexComponentConfigFactory>(new ConfigFactory(configGate));
        return context;
    }
}
