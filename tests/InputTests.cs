/*
 * Renders single inputs directly to check display, read-only handling and two-way value flow. For
 * the file input it also checks upload through bUnit's InputFile support and download through a
 * mocked JS module.
 */
using Anum.Blazor.JsStorage;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;
using Ralremex.Base.Blazor.Configs;
using Ralremex.Base.Blazor.Inputs;

namespace Ralremex.Base.Blazor.Tests;

public class InputTests
{
    [Fact]
    public async Task TextInputShowsAndWritesBackTheTypedValue()
    {
        using var context = TestHost.NewContext();
        var cut = context.Render<RalremexBasicHTMLInput<int>>(p => p.Add(i => i.Description, "Âge"));
        await cut.InvokeAsync(() => cut.Instance.SetData(36));

        Assert.Equal("Âge", cut.Find("label").TextContent);
        Assert.Equal("36", cut.Find("input").GetAttribute("value"));
        Assert.False(cut.Find("input").HasAttribute("readonly"));

        // Change feeds the text "41", and GetData returns the int 41, so the input converts to its
        // type parameter.
        cut.Find("input").Change("41");
        Assert.Equal(41, await cut.Instance.GetData());

        cut.Render(p => p.Add(i => i.ReadOnly, true));
        Assert.True(cut.Find("input").HasAttribute("readonly"));
    }

    [Fact]
    public void FileInputUploadsAFileAndDownloadsItBack()
    {
        using var context = TestHost.NewContext();
        var cut = context.Render<RalremexBasicHTMLFileInput<FileData>>();
        // Config is assigned on the instance, then Render is called so the accept attribute
        // appears.
        cut.Instance.Config = new RalremexBasicHTMLFileInputConfig { Accept = ".txt" };
        cut.Render();

        Assert.Contains("aucun fichier", cut.Markup);
        Assert.Equal(".txt", cut.Find("input[type=file]").GetAttribute("accept"));

        // UploadFiles hands the bytes to the InputFile component, and the input then exposes them
        // in Data with the file name.
        cut.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromBinary(new byte[] { 1, 2, 3 }, "note.txt"));
        Assert.Equal("note.txt", cut.Instance.Data!.FileName);
        Assert.Equal(new byte[] { 1, 2, 3 }, cut.Instance.Data.Content);

        byte[]? downloaded = null;
        // The module path must equal JSDownloadService.ModulePath so bUnit serves this mock to the
        // import, and the handler captures the streamed bytes.
        var module = context.JSInterop.SetupModule(JSDownloadService.ModulePath);
        module.SetupVoid("downloadStream", invocation =>
        {
            downloaded = ((MemoryStream)((DotNetStreamReference)invocation.Arguments[0]!).Stream).ToArray();
            return true;
        });
        cut.Find("button").Click();

        var download = module.VerifyInvoke("downloadStream");
        Assert.Equal("note.txt", download.Arguments[1]);
        // The download is expected with the generic application/octet-stream content type.
        Assert.Equal("application/octet-stream", download.Arguments[2]);
        Assert.Equal(new byte[] { 1, 2, 3 }, downloaded);
    }

    [Fact]
    public async Task FileInputShowsTheTextButtonHidesUploadWhenReadOnlyAndRefusesOtherConfigs()
    {
        using var context = TestHost.NewContext();
        var cut = context.Render<RalremexBasicHTMLFileInput<FileData>>(p => p.Add(i => i.ReadOnly, true));
        // When read-only, only the download button is shown, labelled by TextButton, and there is
        // no InputFile.
        cut.Instance.Config = new RalremexBasicHTMLFileInputConfig { TextButton = "Télécharger" };
        await cut.InvokeAsync(() => cut.Instance.SetData(new FileData { FileName = "a.txt" }));

        Assert.Equal("Télécharger", cut.Find("button").TextContent);
        Assert.Empty(cut.FindComponents<InputFile>());
        // The Config setter itself throws when given a config of another type.
        Assert.Throws<NotSupportedException>(() => cut.Instance.Config = new RalremexFormConfig());
    }
}
