// Stand-in for the Anum.Blazor.JsStorage package, which no registry serves.
using Microsoft.JSInterop;

namespace Anum.Blazor.JsStorage;

public class JSDownloadService : IJSDownloadService
{
    public const string ModulePath = "./_content/Anum.Blazor.JsStorage/download.js";

    private readonly IJSRuntime _jsRuntime;

    public JSDownloadService(IJSRuntime jsRuntime)
    {
        _jsRuntime = jsRuntime;
    }

    public async Task DownloadStream(Stream stream, string fileName, string contentType)
    {
        await using var module = await _jsRuntime.InvokeAsync<IJSObjectReference>("import", ModulePath);
        using var streamReference = new DotNetStreamReference(stream);
        await module.InvokeVoidAsync("downloadStream", streamReference, fileName, contentType);
    }
}
