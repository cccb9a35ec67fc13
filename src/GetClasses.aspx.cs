/*
 * Lists classes from the web API in a grid, filtered by location, date range and course id.
 * Page_Load runs on every request, postbacks included, and hides the filter panel and grid when
 * the user is not authenticated. The button handler builds a query string from whichever filters
 * parse and sends a GET with the access-token header. It then deserializes the JSON array into
 * ClassEvent objects and binds them to the grid. Selecting or editing a row redirects to the
 * detail or edit page, passing that row's data key as classid.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net;
using System.Dynamic;
using System.IO;
using Newtonsoft.Json;
using WebConsumer.Extention_Code;
using System.Diagnostics;

namespace WebConsumer
{
    public partial class GetClasses : System.Web.UI.Page
    {
        /// <summary>
        /// The field is static, so the count is shared by every request and user in the application
        /// domain and restarts at 0 with the application; it appears only in trace output.
        /// </summary>
        private static int timesClicked = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsAuthenticated())
            {
                Panel1.Visible = false;
                uxClassesGridView.Visible = false;
                FailureText.Text = "You are not authenticated.";
            }
        }

        protected void uxGetClassesButton_Click(object sender, EventArgs e)
        {
            if (Page.IsAuthenticated())
            {
                Page.TraceInfo("Getting classes", "Get classes");
                // The base URL already contains ?$top=100, so each Contains('?') check below is
                // true and every filter is appended with &. For location Room A and course 12 the
                // URL ends ?$top=100&location=Room%20A&courseId=12.
                string dotdropLocation = string.Format("{0}{1}", ElteroPageExtensions.WebAPILocation, "api/classes/?$top=100");
                DateTime tempDate;
                int courseId;

                if (!string.IsNullOrEmpty(uxLocationTextBox.Text))
                {
                    string location = Uri.EscapeDataString(uxLocationTextBox.Text);
                    dotdropLocation = dotdropLocation.Contains('?') ?
                        string.Format("{0}&location={1}", dotdropLocation, location) :
                        string.Format("{0}?location={1}", dotdropLocation, location);
                }

                // Dates are parsed in the server's culture and sent as yyyy-MM-dd; text that does
                // not parse drops that filter instead of raising an error.
                if (DateTime.TryParse(uxDateFromTextBox.Text, out tempDate))
                {
                    dotdropLocation = dotdropLocation.Contains('?') ?
                        string.Format("{0}&dateFrom={1}", dotdropLocation, tempDate.ToString("yyyy-MM-dd")) :
                        string.Format("{0}?dateFrom={1}", dotdropLocation, tempDate.ToString("yyyy-MM-dd"));
                }

                if (DateTime.TryParse(uxDateToTextBox.Text, out tempDate))
                {
                    dotdropLocation = dotdropLocation.Contains('?') ?
                        string.Format("{0}&dateTo={1}", dotdropLocation, tempDate.ToString("yyyy-MM-dd")) :
                        string.Format("{0}?dateTo={1}", dotdropLocation, tempDate.ToString("yyyy-MM-dd"));
                }

                // A course id that is not an integer is left out of the query.
                if (int.TryParse(uxCourseIdTextBox.Text, out courseId))
                {
                    dotdropLocation = dotdropLocation.Contains('?') ?
                        string.Format("{0}&courseId={1}", dotdropLocation, courseId) :
                        string.Format("{0}?courseId={1}", dotdropLocation, courseId);
                }

                Page.TraceInfo("Get Classes with filter: " + dotdropLocation, "Get Classes");

                HttpWebRequest dotdropRequest = (HttpWebRequest)WebRequest.Create(dotdropLocation);
                dotdropRequest.Headers.Add("eltero_accesstoken", Page.GetAccessToken());
                dotdropRequest.Timeout = int.MaxValue;
                dotdropRequest.Accept = "application/json";

                try
                {
                    Stopwatch sw = Stopwatch.StartNew();
                    HttpWebResponse dotdropResponse = (HttpWebResponse)dotdropRequest.GetResponse();
                    sw.Stop();
                    // timesClicked goes up only when a response arrives, because a failing
                    // GetResponse throws before this line.
                    Debug.WriteLine("Get Classes: Time elapsed = {0}. Times clicked: {1}", sw.Elapsed, ++timesClicked);
                    Page.TraceInfo("Get Classes: Time elapsed = " + sw.Elapsed + ". Times clicked: " + timesClicked, "Get Classes");

                    if (dotdropResponse != null)
                    {
                        StreamReader dotdropStream = new StreamReader(dotdropResponse.GetResponseStream());
                        JsonReader dotdropJsonReader = new JsonTextReader(dotdropStream);
                        JsonSerializer dotdropDeserializer = new JsonSerializer();

                        /* Deserialize JSON into our list of Class objects. */
                        ClassEvent[] classesList = dotdropDeserializer.
                            Deserialize<ClassEvent[]>(dotdropJsonReader);

                        // Binding the ClassEvent array lets the grid's columns read its public
                        // properties.
                        uxClassesGridView.DataSource = classesList;
                        uxClassesGridView.DataBind();
                        dotdropResponse.Close();
                    }
                }
                catch (WebException webEx)
                {
                    // An HTTP error status still carries a response, whose body is added to the
                    // HTML-encoded message; a connection failure has none.
                    if (webEx.Response != null)
                    {
                        HttpWebResponse dotdropResponse = (HttpWebResponse)webEx.Response;
                        StreamReader dotdropStream = new StreamReader(dotdropResponse.GetResponseStream());
                        FailureText.Text = HttpUtility.HtmlEncode(webEx.Message + " " + webEx.StackTrace + " " + dotdropStream.ReadToEnd());
                        dotdropResponse.Close();
                    }
                    else
                    {
                        FailureText.Text = HttpUtility.HtmlEncode(webEx.Message + " " + webEx.StackTrace);
                    }

                    Page.TraceError(webEx, "Get Classes");
                }
            }
        }

        protected void uxClassesGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The data key of the selected row becomes the classid passed to the detail page.
            Response.Redirect(String.Format("DetailClasses.aspx?classid={0}",
                uxClassesGridView.DataKeys[uxClassesGridView.SelectedIndex].Value));
        }

        protected void uxClassesGridView_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // The edit page reads this classid in its first load and uses LoadClass to fill its
            // form for that class.
            Response.Redirect(String.Format("AddEditClass.aspx?classid={0}",
                uxClassesGridView.DataKeys[e.NewEditIndex].Value));
        }
    }
}
