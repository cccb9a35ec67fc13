/*
 * Extension methods on Page that keep an access token in session under accessTokenKey and route
 * messages to page tracing. Authenticate requests api/login under the WebApiLocation app setting
 * with the credentials in the Authorization header, then stores the response header named
 * accessTokenKey in session. IsAuthenticated, GetAccessToken and ClearAccessToken read or remove
 * that same session entry. Web failures are traced and rethrown as ApplicationException so callers
 * can show one message.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Configuration;
using System.Web.UI;
using System.IO;

namespace WebConsumer.Extention_Code
{
    /// <summary>
    /// This class summarizes all the plumbing code that is needed for authentication and tracing
    /// </summary>
    public static class ElteroPageExtensions
    {
        /// <summary>
        /// The same string names both the session entry and the response header the token is read
        /// from.
        /// </summary>
        public const string accessTokenKey = "eltero_accesstoken";
        private const string WebAPILocationKey = "WebApiLocation";
        public static String WebAPILocation
        {
            get 
            {
                return ConfigurationManager.AppSettings[WebAPILocationKey];
            }
        }

        /// <summary>
        /// This function will try and determine if the user has
        /// the right to execute APIs
        /// </summary>
        public static Boolean IsAuthenticated(this Page page)
        {
            page.TraceInfo("Checking if the user is authenticated", "Authentication");
            string accessToken = (string)page.Session[accessTokenKey];
            // A missing entry casts to null, and null or an empty token both give false.
            return !String.IsNullOrEmpty(accessToken);
        }

        /// <summary>
        /// Sends the credentials to the Web API and stores the access token, so that all the subsequent calls can be authenticated.
        /// </summary>
        public static void Authenticate(this Page page, String username, String password, String organizationId)
        {
            page.TraceInfo("Authenticating the user.", "Authentication");
            // The setting and api/login are simply joined, so the setting must end in a separator:
            // host/ gives host/api/login, but host gives hostapi/login.
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(String.Format("{0}{1}", WebAPILocation, "api/login"));
            // The header holds one query-style string in the order user, organizationId, password.
            request.Headers.Add(HttpRequestHeader.Authorization, String.Format("user={0}&organizationId={1}&password={2}", username, organizationId, password));
            // Int32.MaxValue milliseconds is 2147483647 ms, so the request may wait about 24.9
            // days before timing out.
            request.Timeout = Int32.MaxValue;

            try
            {
                Stopwatch sw = Stopwatch.StartNew();
                // GetResponse throws WebException for error HTTP statuses as well as connection
                // failures, which sends both kinds of failure into the catch below.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                sw.Stop();
                Debug.WriteLine("Authentication: Time elapsed = {0}", sw.Elapsed);
                page.TraceInfo(String.Format("Authentication: Time elapsed = {0}", sw.Elapsed), "Authentication");
                // If the header is absent, null is stored, which IsAuthenticated still treats as
                // not authenticated.
                if (response != null)
                {
                    // Ok, now we can see the access token
                    page.SetAccessToken(response.Headers[accessTokenKey]);
                    response.Close();
                }
            }
            catch (WebException e)
            {
                // Response is set when the server answered with an error status, and its body is
                // read into the trace before the exception is wrapped.
                if (e.Response != null)
                {
                    HttpWebResponse response = (HttpWebResponse)e.Response;
                    // Let's check for these type of failure
                    try
                    {
                        StreamReader reader = new StreamReader(response.GetResponseStream());
                        page.Trace.Write("Error", e.Message + ". Stack Trace:" + e.StackTrace + ". Response: " + reader.ReadToEnd());
                        throw new ApplicationException("Something weird happen. Check the trace to get more information.", e);
                    }
                    finally
                    {
                        // The finally disposes the error response even though the throw above
                        // always leaves this block.
                        if (response != null) ((IDisposable)response).Dispose();
                    }
                }
                else
                {
                    // With no response, for example on a timeout or a name lookup failure, only
                    // the message and stack trace can be traced.
                    page.Trace.Write("Error", e.Message + ". Stack Trace:" + e.StackTrace);
                    // We don't know what's going on
                    throw new ApplicationException("Something weird happen. Check the trace to get more information.", e);
                }
            }
        }

        /// <summary>
        /// Gets the access token
        /// </summary>
        public static string GetAccessToken(this Page page)
        {
            page.TraceInfo("Getting the access token.", "Authentication");
            return (string)page.Session[accessTokenKey];
        }

        /// <summary>
        /// Sets the access token 
        /// </summary>
        private static void SetAccessToken(this Page page, string accessToken)
        {
            page.TraceInfo("Setting the access token.", "Authentication");
            // This method is private, so Authenticate is the only writer of the token.
            page.Session[accessTokenKey] = accessToken;
        }

        public static void ClearAccessToken(this Page page)
        {
            page.TraceInfo("Removing access token from session.", "Authentication");
            // Remove does nothing when the entry is absent, so logging off twice is harmless.
            page.Session.Remove(accessTokenKey);
        }

        public static void TraceInfo(this Page page, string message, string category)
        {
            page.Trace.Write(category, message);
        }

        public static void TraceError(this Page page, string message, string category)
        {
            page.Trace.Warn(category, message);
        }

        public static void TraceError(this Page page, Exception ex, string category)
        {
            // ex.ToString() already contains the message and the stack trace, so both appear twice
            // in the entry.
            page.Trace.Warn(category, String.Format("Message: {0}, StackTrace: {1}, Source: {2}, Exception Type: {3}", ex.Message, ex.StackTrace, ex.Source, ex.ToString()), ex);
        }
    }
}
