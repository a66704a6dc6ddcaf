/*
 * Holds the file input's settings: CSS class and style, the accepted file types, and the download
 * button text.
 */
using Ralremex.Base.Abstractions;

namespace Ralremex.Base.Blazor.Configs;

public class RalremexBasicHTMLFileInputConfig : IRalremexComponentConfig
{
    public string? Class { get; set; }
    public string? Style { get; set; }
    public string? Accept { get; set; }
    public string? TextButton { get; set; }
}
