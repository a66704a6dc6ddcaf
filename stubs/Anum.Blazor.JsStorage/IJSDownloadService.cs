// Stand-in for the Anum.Blazor.JsStorage package, which no registry serves.
namespace Anum.Blazor.JsStorage;

public interface IJSDownloadService
{
    Task DownloadStream(Stream stream, string fileName, string contentType);
}
