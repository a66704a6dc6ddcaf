/*
 * Marks a property for form generation with its label, input name, optional config name and
 * read-only flag.
 */
namespace Ralremex.Base.Abstractions.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public class RalremexInfoAttribute : Attribute
{
    public string Description { get; set; } = "";
    public string InputName { get; set; } = "";
    public string? ConfigName { get; set; }
    public bool ReadOnly { get; set; }
}
