/*
 * Runs the invoice pages as the class tests do: it filters the list by status, account and date,
 * follows a row to its details, adds one invoice and edits another. It also checks that malformed
 * ids and totals, and unknown ids, are reported with a message. The add and the edit stay in the
 * Web API's memory until it stops, so the asserted totals assume data as loaded at its start.
 */
using System.Globalization;

namespace WebConsumer.Tests;

public class InvoicesTests
{
    // Grid columns: the Select/Edit commands, then the Invoice fields in order.
    const int InvoiceID = 1, AccountID = 2, Total = 5;

    [Fact]
    public async Task ListingWithAFilterThenSelectingShowsTheInvoiceWithItsItemsAndTransactions()
    {
        using var site = new SiteClient();
        await site.LogIn();
        await site.Get("Get_Invoices.aspx");
        // The value paid matches ignoring case, and the grid shows the status in upper case.
        await site.Click("uxGetInvoicesButton", ("uxStatusDropDownList", "paid"));
        var row = Assert.Single(site.Rows("uxInvoicesGridView"));
        // InvoiceID..(Total + 1) is 1..6, which takes the five cells from the id through the
        // total.
        Assert.Equal(["1", "100", "12/1/2026", "PAID", "$135.00"], row[InvoiceID..(Total + 1)]);

        await site.Follow("uxInvoicesGridView", "Select$0");
        Assert.EndsWith("/DetailInvoices.aspx?invoiceid=1", site.Address!.ToString());
        Assert.Equal("$135.00", site.Label("uxTotalLabel"));
        Assert.Equal("2", site.Label("uxItemCountLabel"));
        Assert.Equal(["EXCEL-01 tuition", "EXCEL-01 workbook"], site.Rows("uxItemsGridView").Select(r => r[2]));
        Assert.Equal(["Deposit", "Balance"], site.Rows("uxTransactionsGridView").Select(r => r[9]));
    }

    [Fact]
    public async Task AnAddedInvoiceIsPostedAndListed()
    {
        using var site = new SiteClient();
        await site.LogIn();
        await site.Get("AddEditInvoice.aspx");
        await site.Click("uxSubmitButton", ("uxAccountIDTextBox", "900"), ("uxCustomerIDTextBox", "7"),
            ("uxSiteIDTextBox", "3"), ("uxStatusDropDownList", "open"), ("uxTotalTextBox", "42.5"));
        Assert.Equal("The invoice was saved", site.Message);

        await site.Get("Get_Invoices.aspx");
        await site.Click("uxGetInvoicesButton", ("uxAccountIdTextBox", "900"));
        var row = Assert.Single(site.Rows("uxInvoicesGridView"));
        // The API stamps a new invoice with today's date as M/d/yyyy, so the server and the test
        // must be on the same day for this cell to match.
        Assert.Equal(["900", DateTime.Today.ToString("M/d/yyyy", CultureInfo.InvariantCulture), "OPEN", "$42.50"], row[AccountID..(Total + 1)]);
    }

    [Fact]
    public async Task AnInvoiceEditedFromTheListIsPutAndShownOnItsDetailsPage()
    {
        using var site = new SiteClient();
        await site.LogIn();
        await site.Get("Get_Invoices.aspx");
        // Both ends of the range are inclusive, so the same day on each side lists only invoices
        // dated 12/4/2026.
        await site.Click("uxGetInvoicesButton", ("uxDateFromTextBox", "12/4/2026"), ("uxDateToTextBox", "12/4/2026"));
        Assert.Equal("3", Assert.Single(site.Rows("uxInvoicesGridView"))[InvoiceID]);

        await site.Follow("uxInvoicesGridView", "Edit$0");
        Assert.Equal("Editing Invoice #3", site.Label("uxInvoiceIDLabel"));
        Assert.Equal("60.00", site.Input("uxTotalTextBox"));
        Assert.Equal("cancelled", site.Input("uxStatusDropDownList"));
        // Only the total is typed, and every other input, the status list's chosen option among
        // them, is posted back as the page filled it.
        await site.Click("uxSubmitButton", ("uxTotalTextBox", "75.25"));
        Assert.Equal("The invoice was saved", site.Message);

        await site.Get("DetailInvoices.aspx?invoiceid=3");
        Assert.Equal("$75.25", site.Label("uxTotalLabel"));
        // The status and the date were not typed, so their unchanged values show that the save
        // kept them.
        Assert.Equal("CANCELLED", site.Label("uxInvoiceStatusLabel"));
        Assert.Equal("12/4/2026", site.Label("uxInvoiceDateLabel"));
    }

    [Fact]
    public async Task AMalformedTotalOrInvoiceIdIsRefused()
    {
        using var site = new SiteClient();
        await site.LogIn();
        await site.Get("AddEditInvoice.aspx");
        await site.Click("uxSubmitButton", ("uxAccountIDTextBox", "901"), ("uxCustomerIDTextBox", "7"),
            ("uxSiteIDTextBox", "3"), ("uxTotalTextBox", "ten"));
        Assert.Equal("The total doesn't have the right format.", site.Message);

        await site.Get("AddEditInvoice.aspx?invoiceid=x");
        Assert.Equal("The invoice id doesn't have the right format.", site.Message);
        Assert.DoesNotContain("uxSubmitButton", site.Html);

        await site.Get("DetailInvoices.aspx?invoiceid=x");
        Assert.Equal("The invoice id doesn't have the right format.", site.Message);
        Assert.Null(site.Label("uxIDLabel"));

        await site.Get("AddEditInvoice.aspx?invoiceid=99");
        // EndsWith is used because the message closes with the API's not-found text for this id.
        Assert.EndsWith("Invoice 99 was not found.", site.Message);
        Assert.True(site.MessageIsText);

        await site.Get("DetailInvoices.aspx?invoiceid=99");
        Assert.EndsWith("Invoice 99 was not found.", site.Message);
        Assert.True(site.MessageIsText);
    }
}
