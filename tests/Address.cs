/*
 * Test address nested in Person; its City becomes the form's Ville input.
 */
using Ralremex.Base.Abstractions.Attributes;

namespace Ralremex.Base.Blazor.Tests;

public class Address
{
    [RalremexInfo(Description = "Ville", InputName = "RalremexBasicHTMLInput")]
    public string? City { get; set; }
}
