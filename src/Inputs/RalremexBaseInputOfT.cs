/*
 * Adds a typed Data value to the base input and routes the untyped accessors to it.
 */
using Ralremex.Base.Abstractions;

namespace Ralremex.Base.Blazor.Inputs;

public abstract class RalremexBaseInput<T> : RalremexBaseInput, IRalremexComponent<T>
{
    public virtual T? Data { get; set; }

    public override async Task<object?> GetDataBasic()
    {
        return await GetData();
    }

    public override async Task SetDataBasic(object? data)
    {
        // Casts to T. A value of another type throws InvalidCastException, and null for a
        // non-nullable value type throws when unboxed.
        await SetData((T)data!);
    }

    public virtual Task<T?> GetData()
    {
        return Task.FromResult(Data);
    }

    public virtual Task SetData(T? data)
    {
        Data = data;
        // Requests a re-render so the new value is shown.
        StateHasChanged();
        return Task.CompletedTask;
    }
}
