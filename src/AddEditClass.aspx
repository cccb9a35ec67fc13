<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="AddEditClass.aspx.cs" Inherits="WebConsumer.AddEditClass" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2><asp:Label ID="uxInvoiceIDLabel" runat="server" Text="Adding a class" /></h2>
    <p><span id="failureSpan" runat="server" style="color: Red"><asp:Literal ID="FailureText" runat="server" /></span></p>
    <asp:Panel ID="uxInfoPanel" runat="server">
        <p><asp:Label ID="Label4" runat="server" AssociatedControlID="uxEventCdTextBox" Text="Event code:" />
            <asp:TextBox ID="uxEventCdTextBox" runat="server" /></p>
        <p><asp:Label ID="Label1" runat="server" AssociatedControlID="uxCapacityTextBox" Text="Capacity:" />
            <asp:TextBox ID="uxCapacityTextBox" runat="server" /></p>
        <p><asp:Label ID="Label3" runat="server" AssociatedControlID="uxDaysOfWeekTextBox" Text="Days of week:" />
            <asp:TextBox ID="uxDaysOfWeekTextBox" runat="server" /></p>
        <p><asp:Label ID="Label5" runat="server" AssociatedControlID="uxStartDateTextBox" Text="Start date:" />
            <asp:TextBox ID="uxStartDateTextBox" runat="server" /></p>
        <p><asp:Label ID="Label6" runat="server" AssociatedControlID="uxEndDateTextBox" Text="End date:" />
            <asp:TextBox ID="uxEndDateTextBox" runat="server" /></p>
        <p><asp:Label ID="Label7" runat="server" AssociatedControlID="uxStartTimeTextBox" Text="Start time:" />
            <asp:TextBox ID="uxStartTimeTextBox" runat="server" /></p>
        <p><asp:Label ID="Label8" runat="server" AssociatedControlID="uxEndTimeTextBox" Text="End time:" />
            <asp:TextBox ID="uxEndTimeTextBox" runat="server" /></p>
        <p><asp:Label ID="Label2" runat="server" AssociatedControlID="uxEventStatusTextBox" Text="Status:" />
            <asp:TextBox ID="uxEventStatusTextBox" runat="server" /></p>
        <asp:Button ID="uxSubmitButton" runat="server" Text="Save" OnClick="uxSubmitButton_Click" />
    </asp:Panel>
</asp:Content>
