/*
 * Lets an authenticated user create or edit a class through the web API. On the first load, a
 * classid in the query string makes LoadClass fetch that class's summary as JSON and copy it into
 * the text boxes. Without a classid, ViewState classid is set to 0. The submit button calls
 * SaveClass, which rebuilds a ClassEvent from the boxes and sends it as JSON, using POST or PUT
 * according to the ViewState classid. ViewState carries that id from the first load to the save
 * postback, and any web error is shown, HTML-encoded, in FailureText.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net;
using Newtonsoft.Json;
using System.IO;
using WebConsumer.Extention_Code;
using System.Diagnostics;

namespace WebConsumer
{
    public partial class AddEditClass : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading runs only on the first request, so on the submit postback the boxes keep the
            // user's edits instead of being refilled from the API.
            if (!IsPostBack)
            {
                // Returning here skips the classid handling, so an unauthenticated page stores no
                // classid in ViewState.
                if (!Page.IsAuthenticated())
                {
                    uxInfoPanel.Visible = false;
                    FailureText.Text = "You are not authenticated";
                    return;
                }

                if (!string.IsNullOrEmpty(Request.QueryString["classid"]))
                {
                    LoadClass(Request.QueryString["classid"]);
                }
                else
                {
                    // 0 marks a new class; SaveClass turns it into a POST.
                    ViewState.Add("classid", 0);
                }
            }
        }

        /// <summary>
        /// Fetches one class by id and copies its fields into the form; an id that is not an
        /// integer hides the form and shows a message instead.
        /// </summary>
        private void LoadClass(string classId)
        {
            int parsedClassId;
            if (!int.TryParse(classId, out parsedClassId))
            {
                uxInfoPanel.Visible = false;
                FailureText.Text = "The class id is not valid";
                return;
            }

            // For id 7 the request goes to {WebAPILocation}api/class(7)/summary, a different URL
            // shape from the api/class/7 that SaveClass uses.
            string operation = string.Format("{0}api/class({1})", ElteroPageExtensions.WebAPILocation, parsedClassId);
            string dotdropLocation = string.Format("{0}/summary", operation);
            HttpWebRequest dotdropRequest = (HttpWebRequest)WebRequest.Create(dotdropLocation);
            dotdropRequest.Headers.Add("eltero_accesstoken", Page.GetAccessToken());
            // int.MaxValue milliseconds is about 24.8 days, so the call waits for as long as the
            // server takes.
            dotdropRequest.Timeout = int.MaxValue;
            dotdropRequest.Accept = "application/json";

            try
            {
                Page.TraceInfo("Getting summary for class #" + classId, "Add/Edit Classes");
                Stopwatch sw = Stopwatch.StartNew();
                using (HttpWebResponse dotdropResponse = (HttpWebResponse)dotdropRequest.GetResponse())
                {
                    sw.Stop();
                    Debug.WriteLine("Add/Edit Classes - Loading: Time elapsed = {0}.", sw.Elapsed);
                    Page.TraceInfo("Add/Edit Classes - Loading: Time elapsed = " + sw.Elapsed + ".", "Add/Edit Classes");

                    if (dotdropResponse != null)
                    {
                        StreamReader dotdropStream = new StreamReader(dotdropResponse.GetResponseStream());
                        JsonReader dotdropJsonReader = new JsonTextReader(dotdropStream);
                        JsonSerializer dotdropDeserializer = new JsonSerializer();

                        /* Deserialize JSON into a Class object. */
                        WebConsumer.Extention_Code.ClassEvent classInfo = dotdropDeserializer.Deserialize<ClassEvent>(dotdropJsonReader);

                        uxInvoiceIDLabel.Text = string.Format("Editing Class #{0}",
                            classInfo.EventID.ToString());
                        // The stored id comes from the response, not the query string; SaveClass
                        // reads it back and sends a PUT to api/class/{id}.
                        ViewState.Add("classid", classInfo.EventID);
                        uxCapacityTextBox.Text = classInfo.Capacity.ToString();
                        uxDaysOfWeekTextBox.Text = classInfo.DaysOfWeek;
                        uxEndDateTextBox.Text = classInfo.EndDate;
                        uxEndTimeTextBox.Text = classInfo.EndTime;
                        uxEventCdTextBox.Text = classInfo.EventCd;
                        uxEventStatusTextBox.Text = classInfo.Status;
                        uxStartDateTextBox.Text = classInfo.StartDate;
                        uxStartTimeTextBox.Text = classInfo.StartTime;
                    }
                }
            }
            catch (WebException webEx)
            {
                // Handle to see if there is a web response
                if (webEx.Response != null)
                {
                    // When the server answered with an error, its body is added to the message and
                    // the form panel is hidden; with no response the panel stays visible.
                    HttpWebResponse dotdropResponse = (HttpWebResponse)webEx.Response;
                    StreamReader dotdropStream = new StreamReader(dotdropResponse.GetResponseStream());
                    // FailureText is a Literal, which writes its text into the page as markup, so
                    // encoding keeps the exception and response text from being rendered as HTML.
                    FailureText.Text = HttpUtility.HtmlEncode(webEx.Message + " " + webEx.StackTrace + " " + dotdropStream.ReadToEnd());
                    dotdropResponse.Close();
                    uxInfoPanel.Visible = false;
                }
                else
                {
                    FailureText.Text = HttpUtility.HtmlEncode(webEx.Message + " " + webEx.StackTrace);
                }

                Page.TraceError(webEx, "Add/Edit Invoices");
            }
        }

        /// <summary>
        /// Builds a ClassEvent from the text boxes and sends it as JSON. A value that fails to
        /// parse keeps its default, so Capacity is 0 and the date or time is null, which Json.NET
        /// writes as null. Location, Room, Instructor and EnrollmentCount are never set here, so
        /// they go out as null or 0.
        /// </summary>
        private void SaveClass()
        {
            ClassEvent myClass = new ClassEvent();

            int classId;
                int tempInt;
                DateTime tempDate;
            string restOperation = "";
            string requestLocation;

            if (int.TryParse(uxCapacityTextBox.Text, out tempInt))
            {
                myClass.Capacity = tempInt;
            }

            myClass.DaysOfWeek = uxDaysOfWeekTextBox.Text;

            // Dates and times are parsed, then reformatted as short date and time text in the
            // server's current culture, so the text sent can differ from what the user typed.
            if (DateTime.TryParse(uxEndDateTextBox.Text, out tempDate))
            {
                myClass.EndDate = tempDate.ToShortDateString();
            }

            if (DateTime.TryParse(uxEndTimeTextBox.Text, out tempDate))
            {
                myClass.EndTime = tempDate.ToShortTimeString();
            }

            if (DateTime.TryParse(uxStartDateTextBox.Text, out tempDate))
            {
                myClass.StartDate = tempDate.ToShortDateString();
            }

            if (DateTime.TryParse(uxStartTimeTextBox.Text, out tempDate))
            {
                myClass.StartTime = tempDate.ToShortTimeString();
            }

            myClass.Status = uxEventStatusTextBox.Text;
            myClass.EventCd = uxEventCdTextBox.Text;

            // Convert.ToInt32 turns a missing ViewState entry (null) into 0, so a page that never
            // stored a classid saves as a new class.
            classId = Convert.ToInt32(ViewState["classid"]);

            requestLocation = string.Format("{0}api/class/", ElteroPageExtensions.WebAPILocation);

            if (classId == 0)
            {
                restOperation = "POST";
                Page.TraceInfo("Adding a new class.", "Add/Edit Classes");
            }
            else
            {
                restOperation = "PUT";
                // For id 7 this gives {WebAPILocation}api/class/7 with PUT; a new class is POSTed
                // to api/class/.
                requestLocation = string.Format("{0}{1}", requestLocation, classId);
                Page.TraceInfo("Editing Class #" + classId, "Add/Edit Classes");
            }

            HttpWebRequest dotdropRequest = (HttpWebRequest)WebRequest.Create(requestLocation);
            dotdropRequest.Headers.Add("eltero_accesstoken", Page.GetAccessToken());
            dotdropRequest.Timeout = int.MaxValue;
            dotdropRequest.Method = restOperation;
            dotdropRequest.ContentType = "application/json;charset=utf-8";

            try
            {
                // The body has to be fully written and the stream closed before GetResponse sends
                // the request.
                using (StreamWriter streamWriter = new StreamWriter(dotdropRequest.GetRequestStream()))
                {
                    JsonSerializer js = new JsonSerializer();
                    js.Serialize(streamWriter, myClass);
                }

                // Only the wait for the response is timed; writing the body happens before the
                // stopwatch starts.
                Stopwatch sw = Stopwatch.StartNew();
                using (HttpWebResponse dotdropResponse = (HttpWebResponse)dotdropRequest.GetResponse())
                {
                    sw.Stop();
                    Debug.WriteLine("Add/Edit Classes - {1}: Time elapsed = {0}.", sw.Elapsed, (classId == 0 ? "Adding" : "Editing"));
                    Page.TraceInfo("Add/Edit Classes - " + (classId == 0 ? "Adding" : "Editing") + ": Time elapsed = " + sw.Elapsed + ".", "Add/Edit Classes");
                    FailureText.Text = "The class was saved";
                    // The same span shows errors, so its colour is set to black for the success
                    // message.
                    failureSpan.Style.Add("color", "Black");
                }
            }
            catch (WebException webEx)
            {
                // Handle to see if there is a web response
                if (webEx.Response != null)
                {
                    using (HttpWebResponse dotdropResponse = (HttpWebResponse)webEx.Response)
                    {
                        StreamReader dotdropStream = new StreamReader(dotdropResponse.GetResponseStream());
                        FailureText.Text = HttpUtility.HtmlEncode(webEx.Message + " " + webEx.StackTrace + " " + dotdropStream.ReadToEnd());
                    }
                }
                else
                {
                    FailureText.Text = HttpUtility.HtmlEncode(webEx.Message + " " + webEx.StackTrace);
                }

                Page.TraceError(webEx, "Add/Edit Classes");
            }
        }

         /// <summary>
         /// The submit button's only action is SaveClass, which reports the outcome in FailureText.
         /// </summary>
         protected void uxSubmitButton_Click(object sender, EventArgs e)
        {
            SaveClass();
        }
    }
}
