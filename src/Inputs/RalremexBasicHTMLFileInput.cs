/*
 * Renders a file field with a download button for the current file and, unless read-only, a hidden
 * InputFile picker opened through a label. Picking a file stores its name and content in Data,
 * creating Data if needed. Clicking the button streams the content out through the injected
 * download service. The Config property accepts only the file input config type and creates a
 * default one when none is set.
 */
using Anum.Blazor.JsStorage;
using Ralremex.Base.Abstractions;
using Ralremex.Base.Blazor.Configs;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Ralremex.Base.Blazor.Inputs;

public class RalremexBasicHTMLFileInput<T> : RalremexBaseInput<T> where T : IFileInputData, new()
{
    [Inject]
    private IJSDownloadService _downloadService { get; set; } = null!;

    /// <summary>
    /// Unique per instance, so the picker label's for attribute targets this component's own hidden
    /// InputFile.
    /// </summary>
    private readonly string _id = Guid.NewGuid().ToString();

    private RalremexBasicHTMLFileInputConfig? _configField;

    public override IRalremexComponentConfig? Config
    {
        get => _configField ??= new RalremexBasicHTMLFileInputConfig();

        set
        {
            // Null is rejected here too, since null never matches the type pattern.
            if (value is not RalremexBasicHTMLFileInputConfig config)
                throw new NotSupportedException($"The type {value?.GetType()} is not supported. Config must be {typeof(RalremexBasicHTMLFileInputConfig)}.");

            _configField = config;
        }
    }

    /// <summary>
    /// The setter admits only this type and the getter fills in a default, so this cast does not
    /// fail.
    /// </summary>
    private RalremexBasicHTMLFileInputConfig? _inputConfig => (RalremexBasicHTMLFileInputConfig?)Config;
    
    /// <summary>
    /// Text exists only once a file name is set: the configured TextButton if present, else the
    /// file name. For example, FileName "a.pdf" with no TextButton gives "a.pdf".
    /// </summary>
    private string? _textButton => Data?.FileName != null ? _inputConfig?.TextButton ?? Data?.FileName : null;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "ralremex-input-container " + Config?.Class);
        builder.AddAttribute(2, "style", Config?.Style);

        builder.OpenElement(3, "label");
        builder.AddContent(4, Description);
        builder.CloseElement();

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "ralremex-file-input");

        // With no file name, a disabled placeholder button is rendered instead of the download
        // button.
        if (!string.IsNullOrWhiteSpace(_textButton))
        {
            builder.OpenElement(7, "button");
            builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, DownloadFile));
            builder.AddContent(9, _textButton);
            builder.CloseElement();
        }
        else
        {
            builder.AddMarkupContent(10, "<button disabled readonly=\"true\"> aucun fichier </button>");
        }

        // Read-only mode removes the picker but still allows downloading.
        if (!ReadOnly)
        {
            builder.OpenElement(11, "label");
            builder.AddAttribute(12, "for", _id);
            builder.AddContent(13, " ... ");
            builder.CloseElement();

            builder.OpenComponent<InputFile>(14);
            builder.AddComponentParameter(15, "id", _id);
            builder.AddComponentParameter(16, "hidden", true);
            builder.AddComponentParameter(17, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, LoadFiles));
            // The getter above never returns null, so the null-forgiving access holds.
            builder.AddComponentParameter(18, "accept", _inputConfig!.Accept);
            builder.CloseComponent();
        }

        builder.CloseElement();
        builder.CloseElement();
    }

    private async Task DownloadFile()
    {
        var stream = await Data!.GetContentAsStream();

        // The content type is always generic binary, whatever the file is.
        await _downloadService.DownloadStream(stream, Data!.FileName!, "application/octet-stream");
    }

    private async Task LoadFiles(InputFileChangeEventArgs arg)
    {
        // Creates the data object on the first upload if none was set.
        Data ??= new T();

        Data!.FileName = arg.File.Name;

        // The file size is passed as the read limit so that the default maximum of OpenReadStream
        // does not reject larger files.
        await Data!.SetContent(arg.File.OpenReadStream(arg.File.Size));
    }
}
