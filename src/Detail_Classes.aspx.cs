/*
 * Shows one class's details by calling a web API three times with the classid from the query
 * string. Page_Load checks authentication first and only then calls GetClassData. GetClassData
 * fetches the class summary into labels, then the class's enrollments and fees into two grids.
 * Each request sends the access token header and asks for JSON, which Json.NET turns into
 * ClassEvent, ClassEnrollment and ClassFee objects. Errors go into FailureText. A failed summary
 * stops the remaining calls, but a failed enrollments or fees call still lets the later request
 * run.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WebConsumer.Extention_Code;
using Newtonsoft;
using Newtonsoft.Json;
using System.IO;

namespace WebConsumer
{
    public partial class DetailClasses : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // When this check fails, the panel with the class data is hidden and no API call is
            // made.
            if (!this.IsAuthenticated())
            {
                uxInfoPanel.Visible = false;
                FailureText.Text = "You are not authenticated.";
            }
            else
            {
                GetClassData();
            }
        }
        /// <summary>
        /// Builds three URLs on one base and sends the requests in order: summary, enrollments,
        /// fees. Any WebException is reported on the page.
        /// </summary>
        private void GetClassData()
        {
            // This trace runs before the empty check, so a request with no classid is still
            // logged, with an empty number.
            this.TraceInfo("Getting details of class #" + Request.QueryString["classid"], "Detail Classes");
            if (!string.IsNullOrEmpty(Request.QueryString["classid"]))
            {

                // WebAPILocation is followed directly by "api/class(id)", so it must end with a
                // slash. For WebAPILocation "X/" and classid "a b", the id is escaped to "a%20b"
                // and the base becomes "X/api/class(a%20b)".
                string classURL = string.Format("{0}api/class({1})", ElteroPageExtensions.WebAPILocation, Uri.EscapeDataString(Request.QueryString["classid"]));
                // Each endpoint appends one segment to the base; for classid 12 the summary URL is
                // "X/api/class(12)/summary".
                string path = string.Format("{0}/summary", classURL);
                string enroll = string.Format("{0}/classenrollments", classURL);
                string fees = string.Format("{0}/classfees", classURL);


                System.Net.HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(path);
                webRequest.Headers.Add("eltero_accesstoken", this.GetAccessToken());
                // Timeout is in milliseconds, so int.MaxValue lets GetResponse wait about 24.8
                // days before giving up.
                webRequest.Timeout = int.MaxValue;
                webRequest.Accept = "application/json";
                try
                {
                    this.TraceInfo("Getting summary of class #" + Request.QueryString["classid"], "Detail Classes");
                    // The stopwatch stops as soon as GetResponse returns, so the logged time
                    // covers sending the request and waiting for the response. It does not include
                    // reading or deserializing the body.
                    Stopwatch stopwatch = Stopwatch.StartNew();

                    using (var response = (HttpWebResponse)webRequest.GetResponse())
                    {

                        stopwatch.Stop();
                        Debug.WriteLine("Detail Classes - Summary: Time elapsed = {0}.", stopwatch.Elapsed);
                        this.TraceInfo(string.Format("Detail Classes - Summary: Time elapsed = {0}.", stopwatch.Elapsed), "Detail Classes");
                        if (null != response)
                        {
                            using (var reader = new StreamReader(response.GetResponseStream()))
                            using (var jReader = new JsonTextReader(reader))
                            {

                                JsonSerializer serializer = new JsonSerializer();
                                // The whole response body is read as a single ClassEvent object.
                                Extention_Code.ClassEvent c = serializer.Deserialize<ClassEvent>(jReader);

                                // Both the ID label and the class ID label show the same EventID.
                                uxIDLabel.Text = c.EventID.ToString();
                                uxClassIDLabel.Text = c.EventID.ToString();
                                uxCapacityLabel.Text = c.Capacity.ToString();
                                uxDaysOfWeekLabel.Text = c.DaysOfWeek;
                                uxEndDateLabel.Text = c.EndDate;
                                uxEndTimeLabel.Text = c.EndTime;
                                uxInstructorLabel.Text = c.Instructor;
                                uxEnrollmentCountLabel.Text = c.EnrollmentCount.ToString();
                                uxEventCdLabel.Text = c.EventCd;
                                uxLocationLabel.Text = c.Location;
                                uxRoomLabel.Text = c.Room;
                                uxStartDateLabel.Text = c.StartDate;
                                uxStartTimeLabel.Text = c.StartTime;
                                uxStatusLabel.Text = c.Status;

                            }
                        }

                    }
                }
                catch (WebException webException)
                {
                    // A WebException has a Response when the server answered with an error status,
                    // and that body is added to the message. The info panel is hidden only in this
                    // branch, so with no response, as on a connection failure, it stays visible.
                    if (webException.Response != null)
                    {
                        using (var response = (HttpWebResponse)webException.Response)
                        using (var reader = new StreamReader(response.GetResponseStream()))
                        {
                            // FailureText is a Literal, so HtmlEncode is what stops the server
                            // body and stack trace from being rendered as HTML.
                            FailureText.Text = HttpUtility.HtmlEncode(webException.Message + " " + webException.StackTrace + " " + reader.ReadToEnd());
                            uxInfoPanel.Visible = false;
                        }

                    }
                    else FailureText.Text = HttpUtility.HtmlEncode(webException.Message + " " + webException.StackTrace);

                    ElteroPageExtensions.TraceError(this, webException, "Detail Classes");
                    // Returning here skips the enrollments and fees requests when the summary
                    // could not be loaded.
                    return;
                }
                // Each call needs a new request object; only the variable is reused.
                webRequest = (HttpWebRequest)WebRequest.Create(enroll);
                webRequest.Headers.Add("eltero_accesstoken", this.GetAccessToken());
                webRequest.Timeout = int.MaxValue;
                webRequest.Accept = "application/json";

                try
                {
                    this.TraceInfo("Getting enrollments of classes #" + Request.QueryString["classid"], "Detail Classes");
                    Stopwatch stopwatch = Stopwatch.StartNew();

                    using (var response = (HttpWebResponse)webRequest.GetResponse())
                    {
                        stopwatch.Stop();
                        Debug.WriteLine("Detail Classes - Enrollments: Time elapsed = {0}.", stopwatch.Elapsed);
                        this.TraceInfo(string.Format("Detail Classes - Enrollments: Time elapsed = {0}.", stopwatch.Elapsed), "Detail Classes");
                        if (null != response)
                        {
                            using (var reader = new StreamReader(response.GetResponseStream()))
                            using (var jReader = new JsonTextReader(reader))
                            {
                                JsonSerializer serializer = new JsonSerializer();

                                // The body must be a JSON array; each element becomes one row of
                                // the enrollments grid.
                                Extention_Code.ClassEnrollment[] enrolls = serializer.Deserialize<ClassEnrollment[]>(jReader);


                                uxEnrollmentsGridView.DataSource = enrolls;
                                uxEnrollmentsGridView.DataBind();
                            }
                        }
                    }
                }
                catch (WebException webException)
                {
                    if (webException.Response != null)
                    {
                        using (var response = (HttpWebResponse)webException.Response)
                        using (var reader = new StreamReader(response.GetResponseStream()))
                        {
                            FailureText.Text = HttpUtility.HtmlEncode(webException.Message + " " + webException.StackTrace + " " + reader.ReadToEnd());
                            uxInfoPanel.Visible = false;
                        }

                    }
                    else FailureText.Text = HttpUtility.HtmlEncode(webException.Message + " " + webException.StackTrace);

                    // There is no return after this error, so the fees request still runs, and its
                    // error, if any, replaces this FailureText.
                    ElteroPageExtensions.TraceError(this, webException, "Detail Classes");
                }
                webRequest = (HttpWebRequest)WebRequest.Create(fees);
                webRequest.Headers.Add("eltero_accesstoken", this.GetAccessToken());
                webRequest.Timeout = int.MaxValue;
                webRequest.Accept = "application/json";

                try
                {
                    this.TraceInfo("Getting fees of class #" + Request.QueryString["classid"], "Detail Classes");
                    Stopwatch stopwatch = Stopwatch.StartNew();

                    using (var response = (HttpWebResponse)webRequest.GetResponse())
                    {
                        stopwatch.Stop();
                        this.TraceInfo(string.Format("Detail Classes - Fees: Time elapsed = {0}.", stopwatch.Elapsed), "Detail Classes");
                        using (var reader = new StreamReader(response.GetResponseStream()))
                        using (var jReader = new JsonTextReader(reader))
                        {
                            // The deserialized fees array is bound straight to the grid, one row
                            // per element.
                            uxFeesGridView.DataSource = new JsonSerializer().Deserialize<ClassFee[]>(jReader);
                            uxFeesGridView.DataBind();
                        }
                    }
                }
                catch (WebException webException)
                {
                    if (webException.Response != null)
                    {
                        using (var response = (HttpWebResponse)webException.Response)
                        using (var reader = new StreamReader(response.GetResponseStream()))
                        {
                            FailureText.Text = HttpUtility.HtmlEncode(webException.Message + " " + webException.StackTrace + " " + reader.ReadToEnd());
                            uxInfoPanel.Visible = false;
                        }
                    }
                    else FailureText.Text = HttpUtility.HtmlEncode(webException.Message + " " + webException.StackTrace);

                    ElteroPageExtensions.TraceError(this, webException, "Detail Classes");
                }
               
            }
            else
            {
                // Reached when classid is missing or empty; no request is made.
                uxInfoPanel.Visible = false;
                FailureText.Text = "There's no class id to look up.";
            }
            
        }
    }

}
