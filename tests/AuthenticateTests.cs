/*
 * Drives the login page through SiteClient and checks the message each page shows, for the staff
 * account with its right password and with a wrong one. The classes page is then loaded to tell
 * whether the session holds a login.
 */
namespace WebConsumer.Tests;

public class AuthenticateTests
{
    [Fact]
    public async Task LoggingInOpensTheDataPagesAndLoggingOffClosesThem()
    {
        using var site = new SiteClient();
        await site.LogIn();
        Assert.Equal("You are now authenticated", site.Message);

        await site.Get("GetClasses.aspx");
        Assert.Equal("", site.Message);
        Assert.Contains("uxGetClassesButton", site.Html);

        await site.Get("Authenticate.aspx");
        Assert.Equal("You are already authenticated", site.Message);
        // The empty argument is what the log-off link's __doPostBack call passes, and Follow first
        // asserts that the page carries that exact call.
        await site.Follow("LinkButton1", "");
        Assert.Equal("You are now log off of the system.", site.Message);
        Assert.DoesNotContain("LinkButton1", site.Html);

        await site.Get("GetClasses.aspx");
        Assert.Equal("You are not authenticated.", site.Message);
    }

    [Fact]
    public async Task AWrongPasswordIsRefused()
    {
        using var site = new SiteClient();
        await site.Get("Authenticate.aspx");
        await site.Click("SubmitButton",
            ("uxUsernameTextBox", "staff"), ("uxPasswordTextBox", "wrong"), ("uxOrganizationTextBox", "1"));
        Assert.Equal("Something weird happen. Check the trace to get more information.", site.Message);
        Assert.DoesNotContain("LinkButton1", site.Html);

        await site.Get("GetClasses.aspx");
        Assert.Equal("You are not authenticated.", site.Message);
    }
}
