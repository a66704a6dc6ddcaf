using Ralremex.Base.Abstractions;
using Ralremex.Base.Blazor.Inputs;

namespace Ralremex.Base.Blazor;

public class GeneralInputTypeFactory : IRalremexInputTypeFactory
{
    private readonly HashSet<IRalremexInputTypeFactory> _factories = new();

    public void RegisterFactory<T>() where T : IRalremexInputTypeFactory, new()
    {
        if(typeof(T).IsAssignableTo(typeof(GeneralInputTypeFactory)))
            return;

        _factories.Add((T)Activator.CreateInstance(typeof(T))!);
    }

    public Type GetType(string inputName)
    {
        var type = inputName switch
        {
            "FormRalremexInput" => typeof(RalremexForm<>),
            "RalremexBasicHTMLInput" => typeof(RalremexBasicHTMLInput<>),
            "BasicHTMLFileInput" => typeof(RalremexBasicHTMLFileInput<>),
            _ => OtherFactoriesGetType(inputName)
        };
        return type;
    }

    private Type OtherFactoriesGetType(string inputName)
    {
        foreach (var type in _factories.Select(factory => factory.GetType(inputName)).OfType<Type>())
        {
            return type;
        }

        throw new NotSupportedException("Unable to find type for input " + inputName);
    }
}
