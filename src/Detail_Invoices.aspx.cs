/*
 * Shows one invoice read-only: its summary fields, plus grids of its items and its transactions,
 * all fetched from the web API for the invoiceid in the query string. Page_Load checks
 * authentication and then calls GetInvoiceData on every request, postbacks included.
 * GetInvoiceData validates the id and sends three GET requests in sequence, each with the access
 * token header and a JSON Accept type, to the summary, invoiceitems and invoicetransactions
 * addresses. A failure in the summary or items request stops the sequence, so the later sections
 * stay empty. Errors are written to FailureText and traced.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WebConsumer.Extention_Code;
using System.Net;
using Newtonsoft.Json;
using System.IO;
using System.Diagnostics;

namespace WebConsumer
{
    public partial class DetailInvoices : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // There is no IsPostBack check here, so all three requests run again on every load of
            // this page.
            if (!this.IsAuthenticated())
            {
                uxInfoPanel.Visible = false;
                FailureText.Text = "You are not authenticated.";
            }
            else
            {
                GetInvoiceData();
            }
        }

        private void GetInvoiceData()
        {
            /*
             * AJ-FUNCTIONALITY-TRACKING - Invoice - GET api/invoice({ID})
             */
            this.TraceInfo("Getting details of invoice #" + Request.QueryString["invoiceid"],
                           "Detail Invoices");

            // A missing or empty invoiceid skips every request and shows the message in the else
            // branch at the end.
            if (!String.IsNullOrEmpty(Request.QueryString["invoiceid"]))
            {
                int invoiceId;
                // A non-numeric id such as "12a" stops here and hides the panel before any request
                // is sent.
                if (!int.TryParse(Request.QueryString["invoiceid"], out invoiceId))
                {
                    uxInfoPanel.Visible = false;
                    FailureText.Text = "The invoice id doesn't have the right format.";
                    return;
                }

                // All three addresses share the base WebAPILocation + "api/invoice(7)" for id 7,
                // giving for example "api/invoice(7)/invoiceitems" after it.
                String requestInvoice = String.Format("{0}api/invoice({1})", ElteroPageExtensions.WebAPILocation, 
                    invoiceId);
                String requestInvoiceSummary = String.Format("{0}/summary", requestInvoice);
                String requestInvoiceItems = String.Format("{0}/invoiceitems", requestInvoice);
                String requestInvoiceTransactions = String.Format("{0}/invoicetransactions", requestInvoice);

                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(requestInvoiceSummary);
                request.Headers.Add("eltero_accesstoken", this.GetAccessToken());
                // int.MaxValue ms is about 24.8 days, so each synchronous call waits about as long
                // as the server takes, and the three calls run one after another within the page
                // request.
                request.Timeout = int.MaxValue;
                request.Accept = "application/json";

                try
                {
                    /*
                     * AJ-FUNCTIONALITY-TRACKING - Invoice - GET api/invoice({ID})/summary
                     */
                    this.TraceInfo("Getting summary of invoice #" + Request.QueryString["invoiceid"],
                                   "Detail Invoices");

                    // Times only GetResponse, that is, until the response headers arrive;
                    // deserialization falls outside the measured span.
                    Stopwatch watch = Stopwatch.StartNew();
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {
                        watch.Stop();
                        System.Diagnostics.Debug.WriteLine("Detail Invoices - Summary: Time elapsed = {0}.", watch.Elapsed);
                        this.TraceInfo(String.Format("Detail Invoices - Summary: Time elapsed = {0}.", watch.Elapsed),
                                    "Detail Invoices");                   
                        if (response == null) return;

                        StreamReader reader = new StreamReader(response.GetResponseStream());
                        JsonReader jsonReader = new JsonTextReader(reader);
                        JsonSerializer serializer = new JsonSerializer();
                        // The summary JSON is read straight from the response stream into an
                        // Invoice; disposing the response at the end of the using block closes the
                        // stream.
                        Invoice invoice = serializer.Deserialize<Invoice>(jsonReader);

                        // The id is written to both uxIDLabel and uxInvoiceIDLabel, and Total and
                        // InvoiceStatus are shown exactly as the server formatted them.
                        uxIDLabel.Text = invoice.InvoiceID.ToString();
                        uxCustomerIDLabel.Text = invoice.CustomerID.ToString();
                        uxSiteIDLabel.Text = invoice.SiteID.ToString();
                        uxInvoiceIDLabel.Text = invoice.InvoiceID.ToString();
                        uxAccountIDLabel.Text = invoice.AccountID.ToString();
                        // InvoiceDate.ToString() formats with the current culture of the request
                        // thread.
                        uxInvoiceDateLabel.Text = invoice.InvoiceDate.ToString();
                        uxInvoiceStatusLabel.Text = invoice.InvoiceStatus;
                        uxTotalLabel.Text = invoice.Total;
                        uxItemCountLabel.Text = invoice.InvoiceItemCount.ToString();
                        uxTransactionCountLabel.Text = invoice.TransactionCount.ToString();
                    }
                }
                catch (WebException ex)
                {
                    // Only when the server returned an error status is its body appended and the
                    // panel hidden; a failure with no response leaves the panel visible.
                    if (ex.Response != null)
                    {
                        using (HttpWebResponse errorResponse = (HttpWebResponse)ex.Response)
                        {
                            StreamReader reader = new StreamReader(errorResponse.GetResponseStream());
                            // HtmlEncode is applied because FailureText is a Literal that renders
                            // raw markup; the text combines the exception message, the stack trace
                            // and the response body.
                            FailureText.Text = HttpUtility.HtmlEncode(ex.Message + " " + ex.StackTrace + " " +
                                                         reader.ReadToEnd());
                            uxInfoPanel.Visible = false;
                        }
                    }
                    else
                        FailureText.Text = HttpUtility.HtmlEncode(ex.Message + " " + ex.StackTrace);

                    /*
                     * AJ-FAILING-REQUEST - Invoice - Failed GET through HttpWebRequest.GetResponse
                     */
                    this.TraceError(ex, "Detail Invoices");
                    // Returning here skips the items and transactions requests.
                    return;
                }

                //InvoiceItems Request
                request = (HttpWebRequest)HttpWebRequest.Create(requestInvoiceItems);
                request.Headers.Add("eltero_accesstoken", this.GetAccessToken());
                request.Timeout = int.MaxValue;
                request.Accept = "application/json";

                try
                {
                    /*
                     * AJ-FUNCTIONALITY-TRACKING - Invoice - GET api/invoice({ID})/invoiceitems
                     */
                    this.TraceInfo("Getting items of invoice #" + Request.QueryString["invoiceid"],
                                            "Detail Invoices");

                    Stopwatch watch = Stopwatch.StartNew();
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {
                        watch.Stop();
                        System.Diagnostics.Debug.WriteLine("Detail Invoices - Items: Time elapsed = {0}." , watch.Elapsed);
                        this.TraceInfo(String.Format("Detail Invoices - Items: Time elapsed = {0}.", watch.Elapsed),
                                    "Detail Invoices");    
                        if (response == null) return;

                        StreamReader reader = new StreamReader(response.GetResponseStream());
                        JsonReader jsonReader = new JsonTextReader(reader);
                        JsonSerializer serializer = new JsonSerializer();
                        // The items endpoint is read as a JSON array and bound as the grid's data
                        // source; an empty array yields a grid with no rows.
                        InvoiceItem[] invoiceItems = serializer.Deserialize<InvoiceItem[]>(jsonReader);

                        uxItemsGridView.DataSource = invoiceItems;
                        uxItemsGridView.DataBind();
                    }
                }
                catch (WebException ex)
                {
                    if (ex.Response != null)
                    {
                        using (HttpWebResponse errorResponse = (HttpWebResponse)ex.Response)
                        {
                            StreamReader reader = new StreamReader(errorResponse.GetResponseStream());
                            FailureText.Text = HttpUtility.HtmlEncode(ex.Message + " " + ex.StackTrace + " " +
                                                         reader.ReadToEnd());
                            uxInfoPanel.Visible = false;
                        }
                    }
                    else
                        FailureText.Text = HttpUtility.HtmlEncode(ex.Message + " " + ex.StackTrace);

                    /*
                     * AJ-FAILING-REQUEST - Invoice - Failed GET through HttpWebRequest.GetResponse
                     */
                    this.TraceError(ex, "Detail Invoices");
                    // Stops before the transactions request, which leaves the transactions grid
                    // unbound.
                    return;
                }

                //InvoiceTransactions Request
                request = (HttpWebRequest)HttpWebRequest.Create(requestInvoiceTransactions);
                request.Headers.Add("eltero_accesstoken", this.GetAccessToken());
                request.Timeout = int.MaxValue;
                request.Accept = "application/json";

                try
                {
                    /*
                     * AJ-FUNCTIONALITY-TRACKING - Invoice - GET api/invoice({ID})/invoicetransactions
                     */
                    this.TraceInfo("Getting transactions of invoice #" + Request.QueryString["invoiceid"],
                                            "Detail Invoices");

                    Stopwatch watch = Stopwatch.StartNew();
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {
                        watch.Stop();
                        System.Diagnostics.Debug.WriteLine("Detail Invoices - Transactions: Time elapsed = {0}.", watch.Elapsed);
                        this.TraceInfo(String.Format("Detail Invoices - Transactions: Time elapsed = {0}.", watch.Elapsed),
                                   "Detail Invoices");
                        if (response == null) return;

                        StreamReader reader = new StreamReader(response.GetResponseStream());
                        JsonReader jsonReader = new JsonTextReader(reader);
                        JsonSerializer serializer = new JsonSerializer();
                        // Transactions are also read as an array and bound the same way as the
                        // items.
                        InvoiceTransaction[] invoiceTransactions = serializer.Deserialize<InvoiceTransaction[]>(jsonReader);

                        uxTransactionsGridView.DataSource = invoiceTransactions;
                        uxTransactionsGridView.DataBind();
                    }
                }
                catch (WebException ex)
                {
                    // This last handler has no return because nothing follows it; otherwise it
                    // handles errors the same way as the two handlers above.
                    if (ex.Response != null)
                    {
                        using (HttpWebResponse errorResponse = (HttpWebResponse)ex.Response)
                        {
                            StreamReader reader = new StreamReader(errorResponse.GetResponseStream());
                            FailureText.Text = HttpUtility.HtmlEncode(ex.Message + " " + ex.StackTrace + " " +
                                                         reader.ReadToEnd());
                            uxInfoPanel.Visible = false;
                        }
                    }
                    else
                        FailureText.Text = HttpUtility.HtmlEncode(ex.Message + " " + ex.StackTrace);

                    /*
                     * AJ-FAILING-REQUEST - Invoice - Failed GET through HttpWebRequest.GetResponse
                     */
                    this.TraceError(ex, "Detail Invoices");
                }
            }
            else
            {
                // Reached only when invoiceid is absent or empty; the panel is hidden, as in the
                // other error cases.
                uxInfoPanel.Visible = false;
                FailureText.Text = "There's no invoice id to look up.";
            }
        }
    }
}
