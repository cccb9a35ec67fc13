namespace WebConsumer
{
    public partial class DetailClasses
    {
        protected global::System.Web.UI.WebControls.Label uxClassIDLabel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl failureSpan;
        protected global::System.Web.UI.WebControls.Literal FailureText;
        protected global::System.Web.UI.WebControls.Panel uxInfoPanel;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label uxIDLabel;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label uxEventCdLabel;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label uxStartDateLabel;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label uxEndDateLabel;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label uxStartTimeLabel;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label uxEndTimeLabel;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.Label uxDaysOfWeekLabel;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.Label uxLocationLabel;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.Label uxRoomLabel;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::System.Web.UI.WebControls.Label uxInstructorLabel;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.Label uxStatusLabel;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.Label uxCapacityLabel;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::System.Web.UI.WebControls.Label uxEnrollmentCountLabel;
        protected global::System.Web.UI.WebControls.GridView uxFeesGridView;
        protected global::System.Web.UI.WebControls.GridView uxEnrollmentsGridView;
    }
}
