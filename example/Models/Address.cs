/*
 * Nested address model whose only City property maps to the basic HTML input.
 */
using Ralremex.Base.Abstractions.Attributes;

namespace Example.Models;

public class Address
{
    [RalremexInfo(Description = "Ville", InputName = "RalremexBasicHTMLInput")]
    public string? City { get; set; }
}
