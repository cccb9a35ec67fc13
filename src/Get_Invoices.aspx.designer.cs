namespace WebConsumer
{
    public partial class WebForm1
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl failureSpan;
        protected global::System.Web.UI.WebControls.Literal FailureText;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.DropDownList uxStatusDropDownList;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox uxDateFromTextBox;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox uxDateToTextBox;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox uxAccountIdTextBox;
        protected global::System.Web.UI.WebControls.Button uxGetInvoicesButton;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
        protected global::System.Web.UI.WebControls.GridView uxInvoicesGridView;
    }
}
