/*
 * Test file value held in memory: SetContent reads the whole stream into Content, and
 * GetContentAsStream returns a fresh MemoryStream over those bytes.
 */
using Ralremex.Base.Abstractions;

namespace Ralremex.Base.Blazor.Tests;

public class FileData : IFileInputData
{
    public string? FileName { get; set; }
    public byte[] Content { get; set; } = Array.Empty<byte>();

    public Task<Stream> GetContentAsStream() => Task.FromResult<Stream>(new MemoryStream(Content));

    public async Task SetContent(Stream stream)
    {
        var memory = new MemoryStream();
        await stream.CopyToAsync(memory);
        Content = memory.ToArray();
    }
}
