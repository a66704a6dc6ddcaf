/*
 * Second input-type factory that maps only the name "Extra" to the basic HTML input and returns
 * null for any other name.
 */
using Ralremex.Base.Abstractions;
using Ralremex.Base.Blazor.Inputs;

namespace Ralremex.Base.Blazor.Tests;

public class ExtraInputTypeFactory : IRalremexInputTypeFactory
{
    public Type? GetType(string inputName) => inputName == "Extra" ? typeof(RalremexBasicHTMLInput<>) : null;
}
