/*
 * Form styling settings; the class defaults to ralremex-form unless it is replaced.
 */
using Ralremex.Base.Abstractions;

namespace Ralremex.Base.Blazor;

public class RalremexFormConfig : IRalremexComponentConfig
{
    public string? Style { get; set; }
    public string? Class { get; set; } = "ralremex-form";
}
