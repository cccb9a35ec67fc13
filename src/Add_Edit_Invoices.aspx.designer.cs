namespace WebConsumer
{
    public partial class AddEditInvoice
    {
        protected global::System.Web.UI.WebControls.Label uxInvoiceIDLabel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl failureSpan;
        protected global::System.Web.UI.WebControls.Literal FailureText;
        protected global::System.Web.UI.WebControls.Panel uxInfoPanel;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox uxAccountIDTextBox;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox uxCustomerIDTextBox;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.TextBox uxSiteIDTextBox;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.DropDownList uxStatusDropDownList;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox uxTotalTextBox;
        protected global::System.Web.UI.WebControls.Button uxSubmitButton;
    }
}
