/*
 * Example model whose RalremexInfo attributes describe the generated form: each tagged property
 * gives a label, an input by name and, optionally, a read-only flag or a config name.
 */
using Ralremex.Base.Abstractions.Attributes;
using Ralremex.Base.Blazor;

namespace Example.Models;

public class Customer
{
    [RalremexInfo(Description = "Identifiant", InputName = "RalremexBasicHTMLInput", ReadOnly = true)]
    public string Id { get; set; } = "C-001";

    [RalremexInfo(Description = "Nom", InputName = "RalremexBasicHTMLInput")]
    public string? Name { get; set; }

    [RalremexInfo(Description = "Âge", InputName = "RalremexBasicHTMLInput")]
    public int Age { get; set; }

    [RalremexInfo(Description = "Pièce jointe", InputName = "BasicHTMLFileInput", ConfigName = "document")]
    public MemoryFile? Document { get; set; }

    [RalremexInfo(Description = "Adresse", InputName = "FormRalremexInput")]
    public Address Home { get; set; } = new();

    /// <summary>
    /// Carries no attribute; as Person in the tests shows, its name pairs it with Home and supplies
    /// that nested form's config.
    /// </summary>
    public RalremexFormConfig HomeRalremexInputConfig { get; } = new() { Style = "margin-left: 2em" };
}
