/*
 * Checks that registering input-type factories leaves one IRalremexInputTypeFactory service plus
 * the download service. It also checks that the resolved factory answers known names, defers other
 * names and throws for unknown ones.
 */
using Anum.Blazor.JsStorage;
using Microsoft.Extensions.DependencyInjection;
using Ralremex.Base.Abstractions;
using Ralremex.Base.Blazor.Extents;
using Ralremex.Base.Blazor.Inputs;

namespace Ralremex.Base.Blazor.Tests;

public class InputTypeFactoryTests
{
    [Fact]
    public void RegisterPutsOneGeneralFactoryWithTheDownloadServiceInEachCollection()
    {
        // Uses two separate collections, and each must get exactly one factory and one download
        // service.
        foreach (var services in new[] { new ServiceCollection(), new ServiceCollection() })
        {
            services.RegisterRalremexInputTypeFactory<GeneralInputTypeFactory>();
            services.RegisterRalremexInputTypeFactory<ExtraInputTypeFactory>();
            var factory = Assert.Single(services, d => d.ServiceType == typeof(IRalremexInputTypeFactory));
            // The second registration adds no service, and the general factory is held as an
            // instance.
            Assert.IsType<GeneralInputTypeFactory>(factory.ImplementationInstance);
            Assert.Single(services, d => d.ServiceType == typeof(IJSDownloadService));
        }
    }

    [Fact]
    public void GetTypeAnswersItsOwnNamesAsksTheOthersAndThrowsForUnknown()
    {
        using var context = TestHost.NewContext();
        var factory = context.Services.GetRequiredService<IRalremexInputTypeFactory>();

        Assert.Equal(typeof(RalremexForm<>), factory.GetType("FormRalremexInput"));
        Assert.Equal(typeof(RalremexBasicHTMLInput<>), factory.GetType("RalremexBasicHTMLInput"));
        Assert.Equal(typeof(RalremexBasicHTMLFileInput<>), factory.GetType("BasicHTMLFileInput"));
        // Extra resolves through ExtraInputTypeFactory even though only the general factory is a
        // service.
        Assert.Equal(typeof(RalremexBasicHTMLInput<>), factory.GetType("Extra"));
        var error = Assert.Throws<NotSupportedException>(() => factory.GetType("Inconnu"));
        Assert.Equal("Unable to find type for input Inconnu", error.Message);
    }
}
