// Stand-in for the Anum.Blazor.JsStorage package, which no registry serves.
using Microsoft.Extensions.DependencyInjection;

namespace Anum.Blazor.JsStorage.Extents;

public static class ServiceCollectionExtent
{
    public static IServiceCollection RegisterJsDownloadService(this IServiceCollection services)
    {
        return services.AddScoped<IJSDownloadService, JSDownloadService>();
    }
}
