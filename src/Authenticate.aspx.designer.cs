namespace WebConsumer
{
    public partial class Authenticate
    {
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl failureSpan;

        protected global::System.Web.UI.WebControls.Literal FailureText;

        protected global::System.Web.UI.WebControls.Panel uxInvoicesPanel;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.TextBox uxUsernameTextBox;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.TextBox uxPasswordTextBox;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.TextBox uxOrganizationTextBox;

        protected global::System.Web.UI.WebControls.Button SubmitButton;
    }
}
