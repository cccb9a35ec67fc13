/*
 * Logs in, then lists, selects, adds and edits classes through the site's pages and checks what
 * the grids and labels show. The add and the edit change the Web API's data, which it keeps in
 * memory from its start. The counts and values asserted therefore hold only while no earlier run
 * has changed that data.
 */
namespace WebConsumer.Tests;

public class ClassesTests
{
    // Grid columns: the Select/Edit commands, then the ClassEvent fields in order.
    const int EventCd = 2, StartDate = 3;

    [Fact]
    public async Task ListingWithAFilterThenSelectingShowsTheClassWithItsEnrollmentsAndFees()
    {
        using var site = new SiteClient();
        await site.LogIn();
        await site.Get("GetClasses.aspx");
        // The API compares the location filter with the class's field ignoring case, so the
        // lowercase value still matches.
        await site.Click("uxGetClassesButton", ("uxLocationTextBox", "downtown"));
        Assert.Equal(["EXCEL-01", "FIRSTAID-01"], site.Rows("uxClassesGridView").Select(r => r[EventCd]));

        // Select$0 picks the first grid row, EXCEL-01, and the page then moves to its details,
        // with its id in the query string.
        await site.Follow("uxClassesGridView", "Select$0");
        Assert.EndsWith("/DetailClasses.aspx?classid=1", site.Address!.ToString());
        Assert.Equal("EXCEL-01", site.Label("uxEventCdLabel"));
        Assert.Equal("2", site.Label("uxEnrollmentCountLabel"));
        Assert.Equal(["Marsh", "Haddad"], site.Rows("uxEnrollmentsGridView").Select(r => r[4]));
        Assert.Equal(["Course fee", "Workbook"], site.Rows("uxFeesGridView").Select(r => r[5]));
    }

    [Fact]
    public async Task AnAddedClassIsPostedAndListed()
    {
        using var site = new SiteClient();
        await site.LogIn();
        await site.Get("AddEditClass.aspx");
        await site.Click("uxSubmitButton", ("uxEventCdTextBox", "WORD-01"), ("uxCapacityTextBox", "8"),
            ("uxStartDateTextBox", "2027-05-03"), ("uxStartTimeTextBox", "18:30"));
        Assert.Equal("The class was saved", site.Message);

        await site.Get("GetClasses.aspx");
        // The date filter is inclusive and parsed as month/day/year, so the class starting
        // 5/3/2027 falls in. The single row holds only while no other class starts on or after
        // 5/1/2027.
        await site.Click("uxGetClassesButton", ("uxDateFromTextBox", "5/1/2027"));
        var row = Assert.Single(site.Rows("uxClassesGridView"));
        // EventCd..(StartDate + 1) is 2..4, so it takes cells 2 and 3: the code, and the start
        // date that was typed as 2027-05-03 and is shown as 5/3/2027.
        Assert.Equal(["WORD-01", "5/3/2027"], row[EventCd..(StartDate + 1)]);
        Assert.Equal("6:30 PM", row[5]);
    }

    [Fact]
    public async Task AClassEditedFromTheListIsPutAndShownOnItsDetailsPage()
    {
        using var site = new SiteClient();
        await site.LogIn();
        await site.Get("GetClasses.aspx");
        await site.Click("uxGetClassesButton", ("uxCourseIdTextBox", "10"));
        Assert.Equal(["EXCEL-01", "EXCEL-02"], site.Rows("uxClassesGridView").Select(r => r[EventCd]));

        // Edit$1 is the second row of the course 10 list, EXCEL-02, whose details page is
        // classid=2.
        await site.Follow("uxClassesGridView", "Edit$1");
        Assert.Equal("Editing Class #2", site.Label("uxInvoiceIDLabel"));
        Assert.Equal("10", site.Input("uxCapacityTextBox"));
        await site.Click("uxSubmitButton", ("uxCapacityTextBox", "14"));
        Assert.Equal("The class was saved", site.Message);

        // The code and the start date were not typed, so their unchanged values show that the save
        // kept the other fields.
        await site.Get("DetailClasses.aspx?classid=2");
        Assert.Equal("14", site.Label("uxCapacityLabel"));
        Assert.Equal("EXCEL-02", site.Label("uxEventCdLabel"));
        Assert.Equal("3/1/2027", site.Label("uxStartDateLabel"));
    }

    [Fact]
    public async Task AMalformedOrUnknownClassIdIsReported()
    {
        using var site = new SiteClient();
        await site.LogIn();
        await site.Get("AddEditClass.aspx?classid=abc");
        Assert.Equal("The class id is not valid", site.Message);
        Assert.DoesNotContain("uxSubmitButton", site.Html);

        await site.Get("DetailClasses.aspx?classid=99");
        // The message closes with the API's own not-found text, and the span holds no markup of
        // its own.
        Assert.EndsWith("Class 99 was not found.", site.Message);
        Assert.True(site.MessageIsText);
        Assert.Null(site.Label("uxIDLabel"));
    }

    [Fact]
    public async Task TheClassPagesRefuseAVisitorWhoIsNotLoggedIn()
    {
        using var site = new SiteClient();
        await site.Get("GetClasses.aspx");
        Assert.Equal("You are not authenticated.", site.Message);
        Assert.DoesNotContain("uxGetClassesButton", site.Html);

        await site.Get("DetailClasses.aspx?classid=1");
        Assert.Equal("You are not authenticated.", site.Message);
        Assert.Null(site.Label("uxIDLabel"));

        await site.Get("AddEditClass.aspx");
        Assert.Equal("You are not authenticated", site.Message);
        Assert.DoesNotContain("uxSubmitButton", site.Html);
    }
}
