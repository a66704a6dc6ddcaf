/*
 * Renders RalremexForm<Person> through TestHost and checks loading placeholders, one labelled
 * input per tagged property, read-only rules, use of configs, and reading values back. Generation
 * runs asynchronously, so tests use WaitForAssertion to wait for a value that shows the form is
 * ready. Instance methods are called through InvokeAsync so that they run on the renderer's
 * dispatcher.
 */
using Ralremex.Base.Blazor.Configs;

namespace Ralremex.Base.Blazor.Tests;

public class FormTests
{
    private static Person Ada() => new()
    {
        Name = "Ada",
        Age = 36,
        Document = new FileData { FileName = "a.txt", Content = new byte[] { 7 } },
        Home = new Address { City = "Lyon" },
        HomeRalremexInputConfig = new RalremexFormConfig { Class = "adresse" }
    };

    /// <summary>
    /// Picks the one input whose placeholder is the label; Single throws when none or several
    /// match.
    /// </summary>
    private static string? Value(IRenderedComponent<RalremexForm<Person>> cut, string label) =>
        cut.FindAll("input").Single(i => i.GetAttribute("placeholder") == label).GetAttribute("value");

    [Fact]
    public void FormShowsLoadingThenOneInputPerPropertyReadOnlyWhereAsked()
    {
        // A gate that never completes keeps the config lookup pending, so the form still shows its
        // loading content: first a custom one, then the default.
        using var context = TestHost.NewContext(new TaskCompletionSource().Task);
        var loading = context.Render<RalremexForm<Person>>(p => p.Add(f => f.Loading, "<p>attente</p>"));
        Assert.Contains("attente", loading.Markup);
        Assert.Contains("Génération du formulaire ...", context.Render<RalremexForm<Person>>().Markup);

        using var ready = TestHost.NewContext();
        var cut = ready.Render<RalremexForm<Person>>(p => p.Add(f => f.Description, "Personne"));
        cut.WaitForAssertion(() => Assert.Equal(6, cut.FindAll("label").Count));
        var form = cut.Find("div");
        Assert.Equal("Personne", form.GetAttribute("title"));
        Assert.Equal("ralremex-form", form.GetAttribute("class"));
        // Order follows the properties: the file input adds Pièce and "...", the nested Address
        // adds Ville, and Code comes last.
        Assert.Equal(new[] { "Nom", "Âge", "Pièce", "...", "Ville", "Code" }, cut.FindAll("label").Select(l => l.TextContent.Trim()));
        // Only Age carries ReadOnly = true in Person.
        Assert.True(cut.Find("input[placeholder=Âge]").HasAttribute("readonly"));
        Assert.False(cut.Find("input[placeholder=Nom]").HasAttribute("readonly"));

        // Form-level ReadOnly reaches the nested inputs and removes the file upload control.
        cut = ready.Render<RalremexForm<Person>>(p => p.Add(f => f.ReadOnly, true));
        cut.WaitForAssertion(() => Assert.True(cut.Find("input[placeholder=Ville]").HasAttribute("readonly")));
        Assert.True(cut.Find("input[placeholder=Nom]").HasAttribute("readonly"));
        Assert.Empty(cut.FindAll("input[type=file]"));
    }

    [Fact]
    public void FormRefusesAConfigOfAnotherType()
    {
        using var context = TestHost.NewContext();
        // Rendering fails with an InvalidOperationException that wraps the NotSupportedException
        // raised when a form is given a file-input config.
        var error = Assert.Throws<InvalidOperationException>(() =>
            context.Render<RalremexForm<Person>>(p => p.Add(f => f.Config, new RalremexBasicHTMLFileInputConfig())));
        Assert.IsType<NotSupportedException>(error.InnerException);
    }

    [Fact]
    public async Task DefaultAndSetDataFillTheInputsAndGiveThemTheirConfig()
    {
        using var context = TestHost.NewContext();
        var cut = context.Render<RalremexForm<Person>>(p => p.Add(f => f.Default, Ada()));

        // Code derives from Age, so P-36 shows that Default has reached the inputs before the
        // other checks run.
        cut.WaitForAssertion(() => Assert.Equal("P-36", Value(cut, "Code")));
        Assert.Equal("Ada", Value(cut, "Nom"));
        Assert.Equal("36", Value(cut, "Âge"));
        Assert.Equal("Lyon", Value(cut, "Ville"));
        // The button shows the file name, and accept comes from the "fichier" config.
        Assert.Equal("a.txt", cut.Find(".ralremex-file-input button").TextContent);
        Assert.Equal(".txt", cut.Find("input[type=file]").GetAttribute("accept"));
        Assert.Equal("adresse", cut.Find("div[title=Adresse]").GetAttribute("class"));

        // The new Person has no Document, so the file input returns to its empty-state text.
        await cut.InvokeAsync(() => cut.Instance.SetData(new Person { Name = "Bob", Home = new Address { City = "Nice" } }));
        Assert.Equal("Bob", Value(cut, "Nom"));
        Assert.Equal("Nice", Value(cut, "Ville"));
        Assert.Contains("aucun fichier", cut.Markup);
    }

    [Fact]
    public async Task GetDataAndUpdateDataReadTheInputsBack()
    {
        using var context = TestHost.NewContext();
        var cut = context.Render<RalremexForm<Person>>(p => p.Add(f => f.Default, Ada()));
        cut.WaitForAssertion(() => Assert.Equal("P-36", Value(cut, "Code")));
        cut.Find("input[placeholder=Nom]").Change("Zoé");
        cut.Find("input[placeholder=Ville]").Change("Paris");

        // Age and the file bytes come back from Default, while the edited fields return the typed
        // values.
        var read = await cut.InvokeAsync(() => cut.Instance.GetData());
        Assert.Equal("Zoé", read.Name);
        Assert.Equal(36, read.Age);
        Assert.Equal("Paris", read.Home.City);
        Assert.Equal(new byte[] { 7 }, read.Document!.Content);

        var given = new Person();
        // UpdateData fills the given instance and returns that same object.
        Assert.Same(given, await cut.InvokeAsync(() => cut.Instance.UpdateData(given)));
        Assert.Equal("Zoé", given.Name);
    }

    [Fact]
    public async Task NestedFormKeepsTheValueThatTheParentGivesIt()
    {
        // Ten runs, each pausing 20 ms after Lyon appears so that pending asynchronous work can
        // finish, then checking the value again in the markup and through GetData.
        for (var run = 0; run < 10; run++)
        {
            using var context = TestHost.NewContext();
            var cut = context.Render<RalremexForm<Person>>(p => p.Add(f => f.Default, Ada()));
            cut.WaitForAssertion(() => Assert.Equal("Lyon", Value(cut, "Ville")));
            await Task.Delay(20);

            Assert.Equal("Lyon", Value(cut, "Ville"));
            Assert.Equal("Lyon", (await cut.InvokeAsync(() => cut.Instance.GetData())).Home.City);
        }
    }
}
