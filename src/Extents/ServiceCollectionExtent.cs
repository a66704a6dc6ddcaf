using Anum.Blazor.JsStorage.Extents;
using Ralremex.Base.Abstractions;
using Microsoft.Extensions.DependencyInjection;

namespace Ralremex.Base.Blazor.Extents;

public static class ServiceCollectionExtent
{
    private static GeneralInputTypeFactory? _inputTypeFactory;

    public static IServiceCollection RegisterRalremexInputTypeFactory<T>(this IServiceCollection services)
        where T : class, IRalremexInputTypeFactory, new()
    {
        if (_inputTypeFactory is null)
        {
            _inputTypeFactory = new GeneralInputTypeFactory();
            services.AddSingleton<IRalremexInputTypeFactory>(_inputTypeFactory);
            services.RegisterJsDownloadService();
        }

        _inputTypeFactory.RegisterFactory<T>();
        return services;
    }
}
