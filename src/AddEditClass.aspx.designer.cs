namespace WebConsumer
{
    public partial class AddEditClass
    {
        protected global::System.Web.UI.WebControls.Label uxInvoiceIDLabel;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl failureSpan;

        protected global::System.Web.UI.WebControls.Literal FailureText;

        protected global::System.Web.UI.WebControls.Panel uxInfoPanel;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.TextBox uxCapacityTextBox;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.TextBox uxDaysOfWeekTextBox;

        protected global::System.Web.UI.WebControls.Label Label5;

        protected global::System.Web.UI.WebControls.TextBox uxStartDateTextBox;

        protected global::System.Web.UI.WebControls.Label Label6;

        protected global::System.Web.UI.WebControls.TextBox uxEndDateTextBox;

        protected global::System.Web.UI.WebControls.Label Label7;

        protected global::System.Web.UI.WebControls.TextBox uxStartTimeTextBox;

        protected global::System.Web.UI.WebControls.Label Label8;

        protected global::System.Web.UI.WebControls.TextBox uxEndTimeTextBox;

        protected global::System.Web.UI.WebControls.Label Label4;

        protected global::System.Web.UI.WebControls.TextBox uxEventCdTextBox;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.TextBox uxEventStatusTextBox;

        protected global::System.Web.UI.WebControls.Button uxSubmitButton;
    }
}
