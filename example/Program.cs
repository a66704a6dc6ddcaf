using Example.Components;
using Example.Models;
using Ralremex.Base.Abstractions;
using Ralremex.Base.Blazor;
using Ralremex.Base.Blazor.Extents;

var builder = WebApplication.CreateBuilder(args);
// Serves blazor.web.js and the libraries' wwwroot from the build output in every environment.
builder.WebHost.UseStaticWebAssets();

builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.RegisterRalremexInputTypeFactory<GeneralInputTypeFactory>();
builder.Services.AddSingleton<IRalremexComponentConfigFactory, ExampleConfigFactory>();

var app = builder.Build();
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
app.Run();
