/*
 * Untyped base for form inputs. It exposes config, label and read-only parameters plus
 * object-based get and set, so the form can drive any input without knowing its value type.
 */
using Ralremex.Base.Abstractions;
using Microsoft.AspNetCore.Components;

namespace Ralremex.Base.Blazor.Inputs;

public abstract class RalremexBaseInput : ComponentBase, IRalremexComponent
{
    [Parameter]
    public virtual IRalremexComponentConfig? Config { get; set; } 

    [Parameter]
    public virtual string? Description { get; set; }
    [Parameter]
    public virtual bool ReadOnly { get; set; }

    public abstract Task<object?> GetDataBasic();
    public abstract Task SetDataBasic(object? data);
}
