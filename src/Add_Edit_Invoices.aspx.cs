/*
 * Lets an authenticated user create a new invoice or edit an existing one through the web API. On
 * the first load, Page_Load either fills the form from GET api/invoice({id})/summary through
 * LoadInvoice, or stores 0 under the ViewState key invoiceid to mark a new invoice. ViewState
 * carries that id across the postback to SaveInvoice, which runs on the submit click. SaveInvoice
 * validates the form fields, serializes an Invoice as JSON and sends it with POST when the id is
 * 0, or PUT otherwise. Results and errors are written to FailureText, and each request carries the
 * eltero_accesstoken header.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Newtonsoft.Json.Linq;
using WebConsumer.Extention_Code;
using System.Diagnostics;

namespace WebConsumer
{
    public partial class AddEditInvoice : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first GET fills the form; on postbacks the posted control values are kept,
            // so the user's edits are not overwritten before SaveInvoice reads them.
            if (!IsPostBack)
            {
                // When the user is not authenticated, the form panel is hidden and no invoiceid is
                // stored in ViewState.
                if (!this.IsAuthenticated())
                {
                    uxInfoPanel.Visible = false;
                    FailureText.Text = "You are not authenticated";
                }
                else
                {
                    // A non-empty invoiceid query value means edit mode; LoadInvoice stores the id
                    // in ViewState only after a successful fetch.
                    if (!String.IsNullOrEmpty(Request.QueryString["invoiceid"]))
                    {
                        this.LoadInvoice(Request.QueryString["invoiceid"]);
                    }
                    else
                    {
                        // SaveInvoice reads 0 as the marker for create-new, which selects POST
                        // instead of PUT.
                        this.ViewState.Add("invoiceid", 0);
                    }
                }
            }   
        }
        /// <summary>
        /// Loads the information about an invoice into the page.
        /// </summary>
        private void LoadInvoice(String invoiceId)
        {
            int parsedInvoiceId;
            // Rejects a non-numeric id such as "abc" before any request is built and hides the
            // form; ViewState then holds no invoiceid.
            if (!int.TryParse(invoiceId, out parsedInvoiceId))
            {
                uxInfoPanel.Visible = false;
                FailureText.Text = "The invoice id doesn't have the right format.";
                return;
            }

            // No slash is inserted between WebAPILocation and "api", so id 42 gives WebAPILocation
            // + "api/invoice(42)", and then "/summary" is appended.
            String requestInvoice = String.Format("{0}api/invoice({1})", ElteroPageExtensions.WebAPILocation, parsedInvoiceId);
            String requestInvoiceSummary = String.Format("{0}/summary", requestInvoice);

            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(requestInvoiceSummary);
            request.Headers.Add("eltero_accesstoken", this.GetAccessToken());
            // int.MaxValue milliseconds is roughly 24.8 days, so the synchronous call waits about
            // as long as the server takes.
            request.Timeout = int.MaxValue;
            request.Accept = "application/json";

            try
            {
                /*
                 * AJ-FUNCTIONALITY-TRACKING - Invoice - GET api/invoice({ID})/summary
                 */
                this.TraceInfo("Getting summary for invoice #" + invoiceId, "Add/Edit Invoices");

                // The stopwatch covers only GetResponse, that is, the wait for the response
                // headers; JSON parsing happens after it stops.
                Stopwatch watch = Stopwatch.StartNew();
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    watch.Stop();
                    System.Diagnostics.Debug.WriteLine("Add/Edit Invoices - Loading: Time elapsed = {0}.", watch.Elapsed);
                    this.TraceInfo(String.Format("Add/Edit Invoices - Loading: Time elapsed = {0}.", watch.Elapsed),
                         "Add/Edit Invoices");

                    if (response != null)
                    {
                        StreamReader reader = new StreamReader(response.GetResponseStream());
                        JsonReader jsonReader = new JsonTextReader(reader);
                        JsonSerializer serializer = new JsonSerializer();
                        // Reads the JSON body directly from the response stream; disposing the
                        // response at the end of the using block closes that stream.
                        Invoice invoice = serializer.Deserialize<Invoice>(jsonReader);

                        uxInvoiceIDLabel.Text = String.Format("Editing Invoice #{0}", invoice.InvoiceID.ToString());
                        // Stores the id returned by the server, so a later SaveInvoice sends a PUT
                        // for this invoice.
                        this.ViewState.Add("invoiceid", invoice.InvoiceID);
                        uxAccountIDTextBox.Text = invoice.AccountID.ToString();
                        uxCustomerIDTextBox.Text = invoice.CustomerID.ToString();
                        uxSiteIDTextBox.Text = invoice.SiteID.ToString();
                        // The status is lowercased before it is selected, and SaveInvoice
                        // uppercases the selected value again, so the list items are matched by
                        // their lowercase value.
                        uxStatusDropDownList.SelectedValue = invoice.InvoiceStatus.ToLower();
                        // Total arrives as a formatted string; Trim removes leading and trailing
                        // dollar signs, so "$125.00" becomes "125.00", which SaveInvoice can parse
                        // back as a decimal.
                        uxTotalTextBox.Text = invoice.Total.Trim('$');
                    }
                }
            }
            catch(WebException ex)
            {

                // When the server answered with an error status, its body is appended to the
                // message and the form is hidden. With no response, as in a connection failure,
                // only the message and stack trace are shown and the form stays visible.
                if (ex.Response != null)
                {
                    HttpWebResponse errorResponse = (HttpWebResponse)ex.Response;
                    StreamReader reader = new StreamReader(errorResponse.GetResponseStream());
                    // HtmlEncode is applied because FailureText is a Literal, which renders its
                    // text as raw markup.
                    FailureText.Text = HttpUtility.HtmlEncode(ex.Message + " " + ex.StackTrace + " " +
                                                 reader.ReadToEnd());
                    errorResponse.Close();
                    uxInfoPanel.Visible = false;
                }
                else
                    FailureText.Text = HttpUtility.HtmlEncode(ex.Message + " " + ex.StackTrace);

                /*
                 * AJ-FAILING-REQUEST - Invoice - Failed GET through HttpWebRequest.GetResponse
                 */
                this.TraceError(ex, "Add/Edit Invoices");
            }
        }

        /// <summary>
        /// Saves the invoice entered on the page.
        /// </summary>
        private void SaveInvoice()
        {
            // Fields are checked in the order account, customer, site, total; the first one that
            // fails to parse sets FailureText and returns without sending anything.
            Invoice invoiceToSave = new Invoice();
            
            int accountId, customerId, siteId;
            Decimal total;

            String method = "";

            // Uppercased to reverse the lowercasing done in LoadInvoice.
            invoiceToSave.InvoiceStatus = uxStatusDropDownList.SelectedValue.ToUpper();

            if (int.TryParse(uxAccountIDTextBox.Text, out accountId))
            {
                invoiceToSave.AccountID = accountId;
            }
            else
            {
                FailureText.Text = "The account id doesn't have the right format.";
                return;
            }

            if (int.TryParse(uxCustomerIDTextBox.Text, out customerId))
            {
                invoiceToSave.CustomerID = customerId;    
            }
            else
            {
                FailureText.Text = "The customer id doesn't have the right format.";
                return;
            }
            
            if (int.TryParse(uxSiteIDTextBox.Text, out siteId))
            {
                invoiceToSave.SiteID = siteId;
            }
            else
            {
                FailureText.Text = "The site id doesn't have the right format.";
                return;
            }

            // Decimal.TryParse uses the current culture, so "1,250.5" passes under en-US.
            // ToString("c") then sends it as a currency string, giving "$1,250.50" under en-US.
            if (Decimal.TryParse(uxTotalTextBox.Text, out total))
            {
                invoiceToSave.Total = total.ToString("c");
            }
            else
            {
                FailureText.Text = "The total doesn't have the right format.";
                return;
            }
            
            // oldTotal holds the invoice id from ViewState, not a total. Convert.ToInt32 turns a
            // missing entry (null) into 0, so a form whose id was never stored is saved with POST.
            int oldTotal = Convert.ToInt32(this.ViewState["invoiceid"]);
            String request = String.Format("{0}api/invoice/", ElteroPageExtensions.WebAPILocation);
            
            if (oldTotal == 0)
            {
                method = "POST";

                /*
                 * AJ-FUNCTIONALITY-TRACKING - Invoice - POST api/invoice
                 */
                this.TraceInfo(String.Format("Adding a new invoice."),
                               "Add/Edit Invoices");
            }
            else
            {
                method = "PUT";
                // Appends the id without parentheses, so id 42 gives WebAPILocation +
                // "api/invoice/42", unlike the api/invoice(42) form used for reading.
                request = String.Format("{0}{1}", request, oldTotal);

                /*
                 * AJ-FUNCTIONALITY-TRACKING - Invoice - PUT api/invoice({ID})
                 */
                this.TraceInfo(String.Format("Editing invoice #{0}", oldTotal),
                                             "Add/Edit Invoices"); 
            }

            //Request
            HttpWebRequest request1 = (HttpWebRequest)HttpWebRequest.Create(request);
            request1.Headers.Add("eltero_accesstoken", this.GetAccessToken());
            request1.Timeout = int.MaxValue;
            request1.Method = method;
            request1.ContentType = "application/json;charset=utf-8";

            // The body has to be complete before GetResponse is called. Disposing the writer
            // flushes and closes the request stream, and that happens before the response is
            // requested.
            try
            {
                //Write
                using (StreamWriter writer = new StreamWriter( request1.GetRequestStream() ))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    serializer.Serialize(writer, invoiceToSave);
                }

                //Response
                Stopwatch watch = Stopwatch.StartNew();
                using (HttpWebResponse response = (HttpWebResponse)request1.GetResponse())
                {
                    watch.Stop();
                    System.Diagnostics.Debug.WriteLine("Add/Edit Invoices - {1}: Time elapsed = {0}.", watch.Elapsed, 
                        oldTotal == 0 ? "Adding" : "Editing");
                    this.TraceInfo(String.Format("Add/Edit Invoices - {1}: Time elapsed = {0}.", watch.Elapsed, 
                        oldTotal == 0 ? "Adding" : "Editing"),
                         "Add/Edit Invoices"); 
                    // FailureText also carries the success message; failureSpan is set to black
                    // only here, and the error paths leave its color unchanged.
                    FailureText.Text = "The invoice was saved";
                    failureSpan.Style.Add("color", "Black");
                }
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    // Disposing the error response closes its stream after the body has been read
                    // into the message.
                    using (HttpWebResponse errorResponse = (HttpWebResponse)ex.Response)
                    {
                        StreamReader reader = new StreamReader(errorResponse.GetResponseStream());
                        FailureText.Text = HttpUtility.HtmlEncode(ex.Message + " " + ex.StackTrace + " " +
                                                     reader.ReadToEnd());
                    }
                }
                else
                {
                    FailureText.Text = HttpUtility.HtmlEncode(ex.Message + " " + ex.StackTrace);
                }

                /*
                 * AJ-FAILING-REQUEST - Invoice - Failed PUT/POST through HttpWebRequest.GetResponse
                 */
                this.TraceError(ex, "Add/Edit Invoices");
            }
        }
        protected void uxSubmitButton_Click(object sender, EventArgs e)
        {
            // All saving starts here. Page_Load does nothing on postbacks, so SaveInvoice depends
            // on the invoiceid stored in ViewState during the first load.
            this.SaveInvoice();
        }
    }
}
