/*
 * Renders a labelled input bound to Data through Blazor's converters, so any T they can format and
 * parse works. Data is updated on the change event.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Ralremex.Base.Blazor.Inputs;

public class RalremexBasicHTMLInput<T> : RalremexBaseInput<T>
{
    private readonly string _id = Guid.NewGuid().ToString();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "ralremex-input-container " + Config?.Class);
        builder.AddAttribute(2, "style", Config?.Style);

        builder.OpenElement(3, "label");
        builder.AddAttribute(4, "for", _id);
        builder.AddContent(5, Description);
        builder.CloseElement();

        builder.OpenElement(6, "input");
        builder.AddAttribute(7, "id", _id);
        builder.AddAttribute(8, "placeholder", Description);
        builder.AddAttribute(9, "readonly", ReadOnly);
        builder.AddAttribute(10, "value", BindConverter.FormatValue<T>(Data!));
        // The binder parses the entered text into T and assigns Data. SetUpdatesAttributeName
        // tells the renderer that the browser edits the value attribute, so it is compared
        // correctly on re-render.
        builder.AddAttribute(11, "onchange", EventCallback.Factory.CreateBinder<T>(this, value => Data = value, Data!));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();

        builder.CloseElement();
    }
}
