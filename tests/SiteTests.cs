/*
 * Loads the home page without logging in. It checks that the master page wraps the page with its
 * welcome heading, its Log In link and one menu link to each page.
 */
namespace WebConsumer.Tests;

public class SiteTests
{
    [Fact]
    public async Task TheHomePageIsServedThroughTheMasterPageWithItsMenu()
    {
        using var site = new SiteClient();
        await site.Get("Default.aspx");

        Assert.Contains("<h2>Welcome</h2>", site.Html);
        Assert.Contains("<a href=\"Authenticate.aspx\">Log In</a>", site.Html);
        foreach (var (page, text) in new[] { ("Default.aspx", "Home"), ("About.aspx", "About"),
            ("Authenticate.aspx", "Authenticate"), ("GetClasses.aspx", "Classes"), ("Get_Invoices.aspx", "Invoices") })
        {
            Assert.Contains($"href=\"{page}\">{text}</a>", site.Html);
        }
    }
}
