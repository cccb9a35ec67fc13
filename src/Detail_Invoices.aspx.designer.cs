namespace WebConsumer
{
    public partial class DetailInvoices
    {
        protected global::System.Web.UI.WebControls.Label uxInvoiceIDLabel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl failureSpan;
        protected global::System.Web.UI.WebControls.Literal FailureText;
        protected global::System.Web.UI.WebControls.Panel uxInfoPanel;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label uxIDLabel;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label uxCustomerIDLabel;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label uxSiteIDLabel;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label uxAccountIDLabel;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label uxInvoiceDateLabel;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.Label uxInvoiceStatusLabel;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.Label uxTotalLabel;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.Label uxItemCountLabel;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::System.Web.UI.WebControls.Label uxTransactionCountLabel;
        protected global::System.Web.UI.WebControls.GridView uxItemsGridView;
        protected global::System.Web.UI.WebControls.GridView uxTransactionsGridView;
    }
}
