<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Detail_Classes.aspx.cs" Inherits="WebConsumer.DetailClasses" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Class #<asp:Label ID="uxClassIDLabel" runat="server" /></h2>
    <p><span id="failureSpan" runat="server" style="color: Red"><asp:Literal ID="FailureText" runat="server" /></span></p>
    <asp:Panel ID="uxInfoPanel" runat="server">
        <asp:Label ID="Label1" runat="server" Text="ID:" /> <asp:Label ID="uxIDLabel" runat="server" /><br />
        <asp:Label ID="Label3" runat="server" Text="Event code:" /> <asp:Label ID="uxEventCdLabel" runat="server" /><br />
        <asp:Label ID="Label5" runat="server" Text="Start date:" /> <asp:Label ID="uxStartDateLabel" runat="server" /><br />
        <asp:Label ID="Label7" runat="server" Text="End date:" /> <asp:Label ID="uxEndDateLabel" runat="server" /><br />
        <asp:Label ID="Label2" runat="server" Text="Start time:" /> <asp:Label ID="uxStartTimeLabel" runat="server" /><br />
        <asp:Label ID="Label4" runat="server" Text="End time:" /> <asp:Label ID="uxEndTimeLabel" runat="server" /><br />
        <asp:Label ID="Label6" runat="server" Text="Days of week:" /> <asp:Label ID="uxDaysOfWeekLabel" runat="server" /><br />
        <asp:Label ID="Label8" runat="server" Text="Location:" /> <asp:Label ID="uxLocationLabel" runat="server" /><br />
        <asp:Label ID="Label10" runat="server" Text="Room:" /> <asp:Label ID="uxRoomLabel" runat="server" /><br />
        <asp:Label ID="Label12" runat="server" Text="Instructor:" /> <asp:Label ID="uxInstructorLabel" runat="server" /><br />
        <asp:Label ID="Label9" runat="server" Text="Status:" /> <asp:Label ID="uxStatusLabel" runat="server" /><br />
        <asp:Label ID="Label11" runat="server" Text="Capacity:" /> <asp:Label ID="uxCapacityLabel" runat="server" /><br />
        <asp:Label ID="Label13" runat="server" Text="Enrollments:" /> <asp:Label ID="uxEnrollmentCountLabel" runat="server" />
        <h3>Fees</h3>
        <asp:GridView ID="uxFeesGridView" runat="server" />
        <h3>Enrollments</h3>
        <asp:GridView ID="uxEnrollmentsGridView" runat="server" />
    </asp:Panel>
</asp:Content>
