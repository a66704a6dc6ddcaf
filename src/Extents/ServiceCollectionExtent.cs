/*
 * Registers an input type factory in dependency injection. Every call shares one
 * GeneralInputTypeFactory singleton, so repeated calls add more factories to the same lookup.
 */
using Anum.Blazor.JsStorage.Extents;
using Ralremex.Base.Abstractions;
using Microsoft.Extensions.DependencyInjection;

namespace Ralremex.Base.Blazor.Extents;

public static class ServiceCollectionExtent
{
    public static IServiceCollection RegisterRalremexInputTypeFactory<T>(this IServiceCollection services)
        where T : class, IRalremexInputTypeFactory, new()
    {
        // An existing singleton is reused only if it was registered as a GeneralInputTypeFactory
        // instance. The download service is added only when that singleton is first created.
        var inputTypeFactory = services.FirstOrDefault(d => d.ServiceType == typeof(IRalremexInputTypeFactory))
            ?.ImplementationInstance as GeneralInputTypeFactory;
        if (inputTypeFactory is null)
        {
            inputTypeFactory = new GeneralInputTypeFactory();
            services.AddSingleton<IRalremexInputTypeFactory>(inputTypeFactory);
            services.RegisterJsDownloadService();
        }

        inputTypeFactory.RegisterFactory<T>();
        return services;
    }
}
