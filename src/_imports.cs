/*
 * An empty component class with no members or rendering of its own.
 */
namespace Ralremex.Base.Blazor;

public class _imports : Microsoft.AspNetCore.Components.ComponentBase
{
}
