/*
 * Drives a login form whose state follows the access token held in session. Loading the page hides
 * the form when a token already exists. Submitting sends the three text boxes to Authenticate,
 * then disables the form on success or shows the error message on failure. The link button clears
 * the token and restores the form.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using WebConsumer.Extention_Code;

namespace WebConsumer
{
    public partial class Authenticate : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every load, postbacks included, so a user with a token never sees the form;
            // here the panel is hidden rather than only disabled.
            if (this.IsAuthenticated())
            {
                this.uxInvoicesPanel.Visible = false;
                this.SubmitButton.Visible = false;
                this.FailureText.Text = "You are already authenticated";
                this.failureSpan.Style.Add("color", "Black");
                this.LinkButton1.Visible = true;
            }
        }

        protected void SubmitButton_Click(Object sender, EventArgs e)
        {
            // Skips the call when a token is already in session, for example when a stale page
            // posts again.
            if (!this.IsAuthenticated())
            {
                try
                {
                    this.Authenticate(this.uxUsernameTextBox.Text, this.uxPasswordTextBox.Text, this.uxOrganizationTextBox.Text);
                    this.uxInvoicesPanel.Enabled = false;
                    this.SubmitButton.Enabled = false;
                    this.FailureText.Text = "You are now authenticated";
                    this.failureSpan.Style.Add("color", "Black");
                    this.LinkButton1.Visible = true;
                }
                catch (ApplicationException ex) 
                {
                    // Only ApplicationException is caught, which is what Authenticate wraps web
                    // failures in; any other exception propagates to the page.
                    this.FailureText.Text = ex.Message;
                    this.TraceError(ex, "Authenticate");
                }
            
            }
        }
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            this.FailureText.Text = "You are now log off of the system.";
            this.failureSpan.Style.Add("color", "Black");
            // With the session entry gone, IsAuthenticated returns false on later requests; the
            // controls are then set both visible and enabled, which undoes either Page_Load or
            // SubmitButton_Click.
            this.ClearAccessToken();
            this.LinkButton1.Visible = false; 
            this.uxInvoicesPanel.Visible = true;
            this.uxInvoicesPanel.Enabled = true;
            this.SubmitButton.Visible = true;
            this.SubmitButton.Enabled = true;
        }
    }
}
