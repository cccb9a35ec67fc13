using System.Net;
using System.Text.RegularExpressions;

namespace WebConsumer.Tests;

/// <summary>
/// Reaches the started site (SITE_URL, else http://127.0.0.1:8080/) as a browser would: it keeps
/// the session cookie and posts the last page back with its hidden fields and the values of its
/// inputs. Controls are named by their ID in the content page, as the designer files name them.
/// </summary>
public sealed class SiteClient : IDisposable
{
    const string Content = "ctl00$MainContent$";

    readonly HttpClient http = new(new HttpClientHandler { CookieContainer = new CookieContainer() })
    {
        BaseAddress = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/"),
    };

    public string Html { get; private set; } = "";

    /// <summary>The address of the last page, after any redirect.</summary>
    public Uri? Address { get; private set; }

    public Task Get(string page) => Send(new HttpRequestMessage(HttpMethod.Get, page));

    /// <summary>Types the values into the page's inputs, then clicks the submit button.</summary>
    public Task Click(string button, params (string Id, string Value)[] typed) =>
        PostBack("", "", typed.Append((button, "clicked")));

    /// <summary>Follows a __doPostBack link of the page, such as a grid's "Select$0".</summary>
    public Task Follow(string control, string argument)
    {
        Assert.Contains($"__doPostBack(&#39;{Content}{control}&#39;,&#39;{argument}&#39;)", Html);
        return PostBack(Content + control, argument, []);
    }

    /// <summary>Logs in on Authenticate.aspx as the user of the stand-in's data file.</summary>
    public async Task LogIn()
    {
        await Get("Authenticate.aspx");
        await Click("SubmitButton",
            ("uxUsernameTextBox", "staff"), ("uxPasswordTextBox", "training"), ("uxOrganizationTextBox", "1"));
    }

    /// <summary>The text of the page's message (FailureText inside failureSpan).</summary>
    public string Message => Decode(Regex.Match(Html, "id=\"ctl00_MainContent_failureSpan\"[^>]*>(.*?)</span>",
        RegexOptions.Singleline).Groups[1].Value);

    /// <summary>Whether the page's message is shown as text alone, with no markup of its own.</summary>
    public bool MessageIsText => Regex.IsMatch(Html, "id=\"ctl00_MainContent_failureSpan\"[^>]*>[^<]*</span>");

    /// <summary>The text of a label, or null when the page doesn't show it.</summary>
    public string? Label(string id)
    {
        var label = Regex.Match(Html, $"id=\"ctl00_MainContent_{id}\"[^>]*>(.*?)</span>");
        return label.Success ? Decode(label.Groups[1].Value) : null;
    }

    /// <summary>The cell texts of a grid's data rows; none when the page doesn't show it.</summary>
    public List<string[]> Rows(string grid)
    {
        var table = Regex.Match(Html, $"<table [^>]*id=\"ctl00_MainContent_{grid}\".*?</table>", RegexOptions.Singleline);
        return Regex.Matches(table.Value, "<tr>(.*?)</tr>", RegexOptions.Singleline)
            .Select(row => Regex.Matches(row.Groups[1].Value, "<td>(.*?)</td>", RegexOptions.Singleline)
                .Select(cell => Decode(cell.Groups[1].Value)).ToArray())
            .Where(cells => cells.Length > 0).ToList();
    }

    /// <summary>The value an input of the page holds.</summary>
    public string Input(string id) => Fields()[Content + id];

    async Task PostBack(string target, string argument, IEnumerable<(string Id, string Value)> typed)
    {
        var form = Fields();
        foreach (var (id, value) in typed) form[Content + id] = value;
        form["__EVENTTARGET"] = target;
        form["__EVENTARGUMENT"] = argument;
        await Send(new HttpRequestMessage(HttpMethod.Post, Address) { Content = new FormUrlEncodedContent(form) });
    }

    async Task Send(HttpRequestMessage request)
    {
        using var response = await http.SendAsync(request);
        Html = await response.Content.ReadAsStringAsync();
        Assert.True(response.IsSuccessStatusCode, $"{request.RequestUri}: {(int)response.StatusCode}\n{Html}");
        Address = response.RequestMessage!.RequestUri;
    }

    // What a browser sends with the form: the enabled inputs but the submit buttons, and the chosen
    // option of each list.
    Dictionary<string, string> Fields()
    {
        var form = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Html, "<input [^>]*>"))
        {
            string tag = input.Value;
            if (Attribute(tag, "type") == "submit" || Attribute(tag, "disabled") != null) continue;
            if (Attribute(tag, "name") is string name) form[name] = Attribute(tag, "value") ?? "";
        }
        foreach (Match list in Regex.Matches(Html, "<select [^>]*>.*?</select>", RegexOptions.Singleline))
        {
            var options = Regex.Matches(list.Value, "<option [^>]*>");
            var chosen = options.FirstOrDefault(o => Attribute(o.Value, "selected") != null) ?? options.First();
            form[Attribute(list.Value, "name")!] = Attribute(chosen.Value, "value")!;
        }
        return form;
    }

    static string? Attribute(string tag, string name)
    {
        var attribute = Regex.Match(tag, $"^<[^>]* {name}=\"([^\"]*)\"");
        return attribute.Success ? WebUtility.HtmlDecode(attribute.Groups[1].Value) : null;
    }

    static string Decode(string html) => WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", "")).Trim();

    public void Dispose() => http.Dispose();
}
