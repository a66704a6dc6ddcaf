/*
 * Builds a form from the properties of T that carry RalremexInfoAttribute. On init, it resolves
 * each property's input type through the input type factory, renders one DynamicComponent per
 * property, and loads Default into them. Reading builds or updates a T by copying each input's
 * untyped value back into its property. Writing pushes config and values into the inputs. SetData
 * calls are chained so overlapping writes run one after another, and inputs are reached through
 * captured component references that are polled until they exist.
 */
using System.Reflection;
using Ralremex.Base.Abstractions;
using Ralremex.Base.Abstractions.Attributes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Ralremex.Base.Blazor;

public class RalremexForm<T> : ComponentBase, IRalremexComponentUpdatable<T>
    where T : class, new()
{
    /// <summary>
    /// Stays empty until initialization, so render and data calls made before then touch no inputs.
    /// </summary>
    private IEnumerable<RalremexViewModel> _data = Array.Empty<RalremexViewModel>();

    private RalremexFormConfig? _configField;

    [Inject]
    public IRalremexComponentConfigFactory? ConfigFactory { get; set; }

    [Parameter]
    public T Default { get; set; } = new();


    [Parameter]
    public string Description { get; set; } = "";

    [Inject]
    private IRalremexInputTypeFactory InputTypeFactory { get; set; } = null!;


    /// <summary>
    /// Until OnInitializedAsync has built the view models, render shows Loading or a default
    /// message.
    /// </summary>
    private bool _initialized = false;

    /// <summary>
    /// Tail of the SetData chain; each call waits for the previous call to finish.
    /// </summary>
    private Task _lastSetData = Task.CompletedTask;

    [Parameter]
    public RenderFragment? Loading { get; set; }

    [Parameter]
    public IRalremexComponentConfig? Config
    {
        get => _configField ??= new RalremexFormConfig();

        set
        {
            // Null clears the field, so the getter recreates a default config with class
            // ralremex-form.
            if (value == null)
            {
                _configField = null;
                return;
            }
            
            if(value is not RalremexFormConfig configField)
                throw new NotSupportedException($"The type {value?.GetType()} is not supported. Config must be {typeof(RalremexFormConfig)}.");
            

            _configField = configField;
        }
    }

    private string? _style => Config?.Style ?? "";
    
    private string? _class => Config?.Class ?? "";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "title", Description);
        builder.AddAttribute(2, "class", _class);
        builder.AddAttribute(3, "style", _style);

        if (_initialized)
        {
            foreach (var data in _data)
            {
                builder.OpenComponent<DynamicComponent>(5);
                builder.AddComponentParameter(6, "Type", data.InputType);
                builder.AddComponentParameter(7, "Parameters", data.Parameters);
                // Captures each rendered DynamicComponent so GetInput can reach the input instance
                // inside it.
                builder.AddComponentReferenceCapture(8, value => data.DynamicComponent = (DynamicComponent)value);
                builder.CloseComponent();
            }
        }
        else if (Loading != null)
        {
            builder.AddContent(9, Loading);
        }
        else
        {
            builder.AddMarkupContent(10, "<div><em>Génération du formulaire ...</em></div>");
        }

        builder.CloseElement();
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

        var data = new List<RalremexViewModel>();

        foreach (var propertyInfo in typeof(T).GetProperties())
        {
            var attribute = propertyInfo.GetCustomAttribute<RalremexInfoAttribute>();

            if (attribute == null) continue;

            IRalremexComponentConfig? factoryConfig = null;
            // A named config from the factory, used by SetData only when the data has no
            // per-property config.
            if (ConfigFactory is not null && attribute.ConfigName is not null)
            {
                factoryConfig = await ConfigFactory.GetConfig(attribute.ConfigName);
            }

            var inputType = InputTypeFactory.GetType(attribute.InputName);

            // Open generic inputs are closed over the property type. For example,
            // RalremexBasicHTMLInput<> for a string property becomes
            // RalremexBasicHTMLInput<string>.
            if (inputType.IsGenericType)
            {
                inputType = inputType.MakeGenericType(propertyInfo.PropertyType);
            }

            // Per-property config is read from a companion property whose name adds
            // RalremexInputConfig, e.g. Name gives NameRalremexInputConfig. The input is read-only
            // if either the form or the attribute says so.
            var vm = new RalremexViewModel
            {
                Description = attribute.Description,
                InputType = inputType,
                Attribute = attribute,
                Property = propertyInfo,
                ConfigProperty = typeof(T).GetProperty(propertyInfo.Name + "RalremexInputConfig"),
                FactoryConfig = factoryConfig,
                ReadOnly = ReadOnly || attribute.ReadOnly
            };

            data.Add(vm);
        }

        _data = data;
        _initialized = true;

        // The inputs may not be rendered yet at this point, so SetData depends on GetInput waiting
        // for each instance.
        await SetData(Default);
    }

    private class RalremexViewModel
    {
        public DynamicComponent? DynamicComponent { get; set; }

        /// <summary>
        /// Null until the DynamicComponent has rendered and been captured, or if its instance is
        /// not an IRalremexComponent.
        /// </summary>
        private IRalremexComponent? Input => DynamicComponent?.Instance as IRalremexComponent;

        public async Task<IRalremexComponent> GetInput()
        {
            // Polls up to 100 times with a 1 ms delay between tries, then throws naming the input
            // type.
            for (var i = 100; i > 0; i--)
            {
                if (Input == null)
                {
                    await Task.Delay(1);
                    continue;
                }

                return Input;
            }
            
            throw new NullReferenceException($"L'Instance du type {InputType.FullName} ({Description}) est nulle");
        }

        public string Description
        {
            // Description and ReadOnly are stored in Parameters, so they reach the rendered input
            // as component parameters.
            get => Parameters.TryGetValue("Description", out var value) ? value as string ?? "" : "";
            set => Parameters["Description"] = value;
        }

        public bool ReadOnly
        {
            // A missing entry reads as false.
            get => Parameters.TryGetValue("ReadOnly", out var value) && (bool?)value == true;
            set => Parameters["ReadOnly"] = value;
        }

        public required Type InputType { get; init; }
        public required RalremexInfoAttribute Attribute { get; init; }
        public required PropertyInfo Property { get; init; }
        public PropertyInfo? ConfigProperty { get; set; }

        public IRalremexComponentConfig? FactoryConfig { get; set; }

        /// <summary>
        /// Passed whole to DynamicComponent, so every key must name a parameter the input type
        /// accepts.
        /// </summary>
        public Dictionary<string, object?> Parameters { get; } = new();
    }


    [Parameter]
    public bool ReadOnly { get; set; }

    /// <summary>
    /// Starts from a fresh T, so unmarked properties keep their default values.
    /// </summary>
    public async Task<T> GetData()
    {
        var instance = new T();
        return await UpdateData(instance);
    }

    public async Task<T> UpdateData(T data)
    {
        foreach (var viewModel in _data)
        {
            var value = await (await viewModel.GetInput()).GetDataBasic();

            // Properties without a setter are skipped. The value is assigned as is, so its runtime
            // type must fit the property.
            if (viewModel.Property.CanWrite)
            {
                viewModel.Property.SetValue(data, value);
            }
        }
        return data;
    }

    public async Task SetData(T data)
    {
        // Installs this call's completion before awaiting the previous one, so any later call
        // queues behind this one.
        var previous = _lastSetData;
        var current = new TaskCompletionSource();
        _lastSetData = current.Task;
        await previous;
        try
        {
            foreach (var viewModel in _data)
            {
                // The companion config on the data takes precedence over the factory config. With
                // neither, the input keeps its current config.
                var configValue = viewModel.ConfigProperty?.GetValue(data);
         

                if (configValue is IRalremexComponentConfig configComponent)
                {
                    (await viewModel.GetInput()).Config = configComponent;
                }
                else if (viewModel.FactoryConfig is not null)
                {
                    (await viewModel.GetInput()).Config = viewModel.FactoryConfig;

                }

                var value = viewModel.Property.GetValue(data);

                await (await viewModel.GetInput()).SetDataBasic(value);
            }

            await Task.Delay(1);
        }
        finally
        {
            // Completes in finally so that a failing call does not block later SetData calls
            // forever.
            current.SetResult();
        }
    }


    public async Task<object?> GetDataBasic()
    {
        return await GetData();
    }

    public async Task SetDataBasic(object? data)
    {
        await SetData((T)data!);
    }
}
