/*
 * Contract for file values: a name plus content read or written as streams.
 */
namespace Ralremex.Base.Abstractions;

public interface IFileInputData
{
    string? FileName { get; set; }

    Task<Stream> GetContentAsStream();
    Task SetContent(Stream stream);
}
