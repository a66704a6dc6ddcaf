/*
 * Keeps a file's bytes in memory: SetContent copies the whole stream into Content, and
 * GetContentAsStream wraps Content in a new MemoryStream on each call.
 */
using Ralremex.Base.Abstractions;

namespace Example.Models;

public class MemoryFile : IFileInputData
{
    public string? FileName { get; set; }
    public byte[] Content { get; set; } = Array.Empty<byte>();

    public Task<Stream> GetContentAsStream() => Task.FromResult<Stream>(new MemoryStream(Content));

    public async Task SetContent(Stream stream)
    {
        using var memory = new MemoryStream();
        await stream.CopyToAsync(memory);
        Content = memory.ToArray();
    }
}
