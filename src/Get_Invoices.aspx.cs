/*
 * Lists up to 100 invoices from the web API in a grid, filtered by the status, date range and
 * account entered on the form. Page_Load only hides the form for unauthenticated users. The search
 * runs when the button is clicked: it builds the query string, sends a GET with the access token
 * and binds the deserialized Invoice array. Selecting a row redirects to the detail page, and
 * editing a row redirects to the add/edit page; both pass the row's data key as invoiceid.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using WebConsumer.Extention_Code;
using System.Diagnostics;

namespace WebConsumer
{
    public partial class WebForm1 : System.Web.UI.Page
    {
        /// <summary>
        /// Static, so one count is shared by every request and user in the application domain, not
        /// kept per session.
        /// </summary>
        private static int timesClicked = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsAuthenticated())
            {
                Panel1.Visible = false;
                uxInvoicesGridView.Visible = false;
                FailureText.Text = "You are not authenticated.";
            }
        }

        protected void uxGetInvoicesButton_Click(object sender, EventArgs e)
        {
            if(this.IsAuthenticated())
            {
                this.TraceInfo("Getting invoices",
                               "Get Invoices"); 
                // The base address already contains "?" from $top=100, so each filter below is
                // appended with "&", for example "api/invoices/?$top=100&accountId=7".
                String requestUri = String.Format("{0}{1}", ElteroPageExtensions.WebAPILocation, "api/invoices/?$top=100");

                // SelectedIndex is -1 only when no item is selected, so the status filter is added
                // whenever the list has a selection.
                if (uxStatusDropDownList.SelectedIndex != -1)
                {
                    requestUri = (requestUri.Contains("?")) ? String.Format( "{0}&status={1}", requestUri, uxStatusDropDownList.SelectedValue ) :
                    String.Format("{0}?status={1}", requestUri, uxStatusDropDownList.SelectedValue);
                }

                DateTime dateFrom;
                // A date that fails to parse is left out without any message; a parsed date is
                // sent as yyyy-MM-dd however it was typed.
                if (DateTime.TryParse(uxDateFromTextBox.Text, out dateFrom))
                {
                    requestUri = (requestUri.Contains("?")) ? String.Format("{0}&dateFrom={1}", requestUri, dateFrom.ToString("yyyy-MM-dd")) :
                        String.Format("{0}?dateFrom={1}", requestUri, dateFrom.ToString("yyyy-MM-dd"));
                }

                DateTime dateTo;
                if(DateTime.TryParse(uxDateToTextBox.Text, out dateTo))
                {
                    requestUri = (requestUri.Contains("?")) ? String.Format("{0}&dateTo={1}", requestUri, dateTo.ToString("yyyy-MM-dd")) :
                        String.Format("{0}?dateTo={1}", requestUri, dateTo.ToString("yyyy-MM-dd"));
                }

                int accountID;
                // A non-numeric account id likewise drops the accountId filter instead of showing
                // an error.
                if (Int32.TryParse(uxAccountIdTextBox.Text, out accountID))
                {
                    requestUri = (requestUri.Contains("?")) ? String.Format("{0}&accountId={1}", requestUri, accountID) :
                        String.Format("{0}?accountId={1}", requestUri, accountID);
                }

                /*
                 * AJ-FUNCTIONALITY-TRACKING - Invoice - GET api/invoices
                 */
                this.TraceInfo("Get Invoices with filter: " + requestUri,
                               "Get Invoices");

                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create( requestUri );
                request.Headers.Add("eltero_accesstoken", this.GetAccessToken());
                request.Timeout = int.MaxValue;
                request.Accept = "application/json";

                try
                {
                    Stopwatch watch = Stopwatch.StartNew();
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    watch.Stop();
                    // Debug.WriteLine is compiled only when DEBUG is defined, and the
                    // ++timesClicked in its arguments goes with it, so the count traced on the
                    // next line advances only in debug builds.
                    System.Diagnostics.Debug.WriteLine("Get Invoices: Time elapsed = {0}. Times clicked: {1}", watch.Elapsed, ++timesClicked);
                    this.TraceInfo(String.Format("Get Invoices: Time elapsed = {0}. Times clicked: {1}", watch.Elapsed, timesClicked),
                                 "Get Invoices");
                    if (response == null) return;

                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    JsonReader jsonReader = new JsonTextReader(reader);
                    JsonSerializer serializer = new JsonSerializer();
                    Invoice[] invoices = serializer.Deserialize<Invoice[]>(jsonReader);

                    uxInvoicesGridView.DataSource = invoices;
                    uxInvoicesGridView.DataBind();
                    // Closed explicitly after binding, because this response is not wrapped in a
                    // using block.
                    response.Close();
                }
                catch (WebException ex)
                {
                    if (ex.Response != null)
                    {
                        HttpWebResponse errorResponse = (HttpWebResponse)ex.Response;
                        StreamReader reader = new StreamReader(errorResponse.GetResponseStream());
                        FailureText.Text = HttpUtility.HtmlEncode(ex.Message + " " + ex.StackTrace + " " +
                                                     reader.ReadToEnd());
                        errorResponse.Close();
                    }
                    else
                    {
                        FailureText.Text = HttpUtility.HtmlEncode(ex.Message + " " + ex.StackTrace);
                    }

                    /*
                     * AJ-FAILING-REQUEST - Invoice - Failed GET through HttpWebRequest.GetResponse
                     */
                    this.TraceError(ex, "Get Invoices");
                }
            }
        }
        protected void uxInvoicesGridView_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
        {
            
        }
        protected void uxInvoicesGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex picks the row's entry in DataKeys, and that value becomes the
            // invoiceid for the detail page.
            Response.Redirect(String.Format("DetailInvoices.aspx?invoiceid={0}", uxInvoicesGridView.DataKeys[uxInvoicesGridView.SelectedIndex].Value));
        }
        protected void uxInvoicesGridView_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // e.NewEditIndex identifies the row being edited; the redirect ends the request, so
            // the grid never shows that row in edit mode.
            Response.Redirect(String.Format("AddEditInvoice.aspx?invoiceid={0}", uxInvoicesGridView.DataKeys[e.NewEditIndex].Value));
        }
    }
}
