/*
 * Test model with one property per input kind: text, a read-only int through the Extra name, a
 * file with the "fichier" config, and a nested Address form.
 */
using Ralremex.Base.Abstractions.Attributes;

namespace Ralremex.Base.Blazor.Tests;

public class Person
{
    [RalremexInfo(Description = "Nom", InputName = "RalremexBasicHTMLInput")]
    public string? Name { get; set; }

    [RalremexInfo(Description = "Âge", InputName = "Extra", ReadOnly = true)]
    public int Age { get; set; }

    [RalremexInfo(Description = "Pièce", InputName = "BasicHTMLFileInput", ConfigName = "fichier")]
    public FileData? Document { get; set; }

    [RalremexInfo(Description = "Adresse", InputName = "FormRalremexInput")]
    public Address Home { get; set; } = new();

    public RalremexFormConfig? HomeRalremexInputConfig { get; set; }

    /// <summary>
    /// Derived from Age, so 36 gives "P-36", which the tests wait for as proof that Default was
    /// applied.
    /// </summary>
    [RalremexInfo(Description = "Code", InputName = "RalremexBasicHTMLInput")]
    public string Code => "P-" + Age;
}
