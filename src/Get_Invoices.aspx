<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Get_Invoices.aspx.cs" Inherits="WebConsumer.WebForm1" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Invoices</h2>
    <p><span id="failureSpan" runat="server" style="color: Red"><asp:Literal ID="FailureText" runat="server" /></span></p>
    <asp:Panel ID="Panel1" runat="server">
        <p><asp:Label ID="Label4" runat="server" AssociatedControlID="uxStatusDropDownList" Text="Status:" />
            <asp:DropDownList ID="uxStatusDropDownList" runat="server">
                <asp:ListItem Text="Any" Value="" />
                <asp:ListItem Text="Open" Value="open" />
                <asp:ListItem Text="Paid" Value="paid" />
                <asp:ListItem Text="Cancelled" Value="cancelled" />
            </asp:DropDownList></p>
        <p><asp:Label ID="Label1" runat="server" AssociatedControlID="uxDateFromTextBox" Text="Date from:" />
            <asp:TextBox ID="uxDateFromTextBox" runat="server" /></p>
        <p><asp:Label ID="Label2" runat="server" AssociatedControlID="uxDateToTextBox" Text="Date to:" />
            <asp:TextBox ID="uxDateToTextBox" runat="server" /></p>
        <p><asp:Label ID="Label3" runat="server" AssociatedControlID="uxAccountIdTextBox" Text="Account id:" />
            <asp:TextBox ID="uxAccountIdTextBox" runat="server" /></p>
        <asp:Button ID="uxGetInvoicesButton" runat="server" Text="Get invoices" OnClick="uxGetInvoicesButton_Click" />
    </asp:Panel>
    <p><asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/AddEditInvoice.aspx">Add an invoice</asp:HyperLink></p>
    <asp:GridView ID="uxInvoicesGridView" runat="server" DataKeyNames="InvoiceID"
        OnSelectedIndexChanging="uxInvoicesGridView_SelectedIndexChanging"
        OnSelectedIndexChanged="uxInvoicesGridView_SelectedIndexChanged" OnRowEditing="uxInvoicesGridView_RowEditing">
        <Columns>
            <asp:CommandField ShowSelectButton="true" ShowEditButton="true" />
        </Columns>
    </asp:GridView>
</asp:Content>
