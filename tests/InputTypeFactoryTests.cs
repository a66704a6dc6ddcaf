using Anum.Blazor.JsStorage;
using Ralremex.Base.Abstractions;
using Ralremex.Base.Blazor.Inputs;

namespace Ralremex.Base.Blazor.Tests;

public class InputTypeFactoryTests
{
    [Fact]
    public void RegisterPutsOneGeneralFactoryWithTheDownloadService()
    {
        var factory = Assert.Single(TestHost.Services, d => d.ServiceType == typeof(IRalremexInputTypeFactory));
        Assert.IsType<GeneralInputTypeFactory>(factory.ImplementationInstance);
        Assert.Single(TestHost.Services, d => d.ServiceType == typeof(IJSDownloadService));
    }

    [Fact]
    public void GetTypeAnswersItsOwnNamesAsksTheOthersAndThrowsForUnknown()
    {
        var factory = (IRalremexInputTypeFactory)TestHost.Services
            .Single(d => d.ServiceType == typeof(IRalremexInputTypeFactory)).ImplementationInstance!;

        Assert.Equal(typeof(RalremexForm<>), factory.GetType("FormRalremexInput"));
        Assert.Equal(typeof(RalremexBasicHTMLInput<>), factory.GetType("RalremexBasicHTMLInput"));
        Assert.Equal(typeof(RalremexBasicHTMLFileInput<>), factory.GetType("BasicHTMLFileInput"));
        Assert.Equal(typeof(RalremexBasicHTMLInput<>), factory.GetType("Extra"));
        var error = Assert.Throws<NotSupportedException>(() => factory.GetType("Inconnu"));
        Assert.Equal("Unable to find type for input Inconnu", error.Message);
    }
}
