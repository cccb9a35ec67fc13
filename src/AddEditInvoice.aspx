<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Add_Edit_Invoices.aspx.cs" Inherits="WebConsumer.AddEditInvoice" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2><asp:Label ID="uxInvoiceIDLabel" runat="server" Text="Adding an invoice" /></h2>
    <p><span id="failureSpan" runat="server" style="color: Red"><asp:Literal ID="FailureText" runat="server" /></span></p>
    <asp:Panel ID="uxInfoPanel" runat="server">
        <p><asp:Label ID="Label1" runat="server" AssociatedControlID="uxAccountIDTextBox" Text="Account id:" />
            <asp:TextBox ID="uxAccountIDTextBox" runat="server" /></p>
        <p><asp:Label ID="Label3" runat="server" AssociatedControlID="uxCustomerIDTextBox" Text="Customer id:" />
            <asp:TextBox ID="uxCustomerIDTextBox" runat="server" /></p>
        <p><asp:Label ID="Label5" runat="server" AssociatedControlID="uxSiteIDTextBox" Text="Site id:" />
            <asp:TextBox ID="uxSiteIDTextBox" runat="server" /></p>
        <p><asp:Label ID="Label2" runat="server" AssociatedControlID="uxStatusDropDownList" Text="Status:" />
            <asp:DropDownList ID="uxStatusDropDownList" runat="server">
                <asp:ListItem Text="Open" Value="open" />
                <asp:ListItem Text="Paid" Value="paid" />
                <asp:ListItem Text="Cancelled" Value="cancelled" />
            </asp:DropDownList></p>
        <p><asp:Label ID="Label4" runat="server" AssociatedControlID="uxTotalTextBox" Text="Total:" />
            <asp:TextBox ID="uxTotalTextBox" runat="server" /></p>
        <asp:Button ID="uxSubmitButton" runat="server" Text="Save" OnClick="uxSubmitButton_Click" />
    </asp:Panel>
</asp:Content>
