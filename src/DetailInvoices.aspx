<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Detail_Invoices.aspx.cs" Inherits="WebConsumer.DetailInvoices" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Invoice #<asp:Label ID="uxInvoiceIDLabel" runat="server" /></h2>
    <p><span id="failureSpan" runat="server" style="color: Red"><asp:Literal ID="FailureText" runat="server" /></span></p>
    <asp:Panel ID="uxInfoPanel" runat="server">
        <asp:Label ID="Label1" runat="server" Text="ID:" /> <asp:Label ID="uxIDLabel" runat="server" /><br />
        <asp:Label ID="Label2" runat="server" Text="Account id:" /> <asp:Label ID="uxAccountIDLabel" runat="server" /><br />
        <asp:Label ID="Label3" runat="server" Text="Customer id:" /> <asp:Label ID="uxCustomerIDLabel" runat="server" /><br />
        <asp:Label ID="Label5" runat="server" Text="Site id:" /> <asp:Label ID="uxSiteIDLabel" runat="server" /><br />
        <asp:Label ID="Label4" runat="server" Text="Invoice date:" /> <asp:Label ID="uxInvoiceDateLabel" runat="server" /><br />
        <asp:Label ID="Label6" runat="server" Text="Status:" /> <asp:Label ID="uxInvoiceStatusLabel" runat="server" /><br />
        <asp:Label ID="Label8" runat="server" Text="Total:" /> <asp:Label ID="uxTotalLabel" runat="server" /><br />
        <asp:Label ID="Label10" runat="server" Text="Items:" /> <asp:Label ID="uxItemCountLabel" runat="server" /><br />
        <asp:Label ID="Label12" runat="server" Text="Transactions:" /> <asp:Label ID="uxTransactionCountLabel" runat="server" />
        <h3><asp:Label ID="Label7" runat="server" Text="Items" /></h3>
        <asp:GridView ID="uxItemsGridView" runat="server" />
        <h3><asp:Label ID="Label9" runat="server" Text="Transactions" /></h3>
        <asp:GridView ID="uxTransactionsGridView" runat="server" />
    </asp:Panel>
</asp:Content>
