/*
 * Maps the input names used in form attributes to component types. Three built-in names are
 * resolved directly, and any other name is passed to each registered factory in turn.
 */
using Ralremex.Base.Abstractions;
using Ralremex.Base.Blazor.Inputs;

namespace Ralremex.Base.Blazor;

public class GeneralInputTypeFactory : IRalremexInputTypeFactory
{
    private readonly HashSet<IRalremexInputTypeFactory> _factories = new();

    public void RegisterFactory<T>() where T : IRalremexInputTypeFactory, new()
    {
        // GeneralInputTypeFactory and its subclasses are skipped, because a fresh one has no
        // factories and would throw for any unknown name.
        if(typeof(T).IsAssignableTo(typeof(GeneralInputTypeFactory)))
            return;

        _factories.Add(new T());
    }

    public Type GetType(string inputName)
    {
        return inputName switch
        {
            "FormRalremexInput" => typeof(RalremexForm<>),
            "RalremexBasicHTMLInput" => typeof(RalremexBasicHTMLInput<>),
            "BasicHTMLFileInput" => typeof(RalremexBasicHTMLFileInput<>),
            _ => OtherFactoriesGetType(inputName)
        };
    }

    private Type OtherFactoriesGetType(string inputName)
    {
        // Returns the first non-null type. HashSet order is unspecified, so if several factories
        // know the same name, which one wins is not fixed.
        foreach (var type in _factories.Select(factory => factory.GetType(inputName)).OfType<Type>())
        {
            return type;
        }

        throw new NotSupportedException("Unable to find type for input " + inputName);
    }
}
