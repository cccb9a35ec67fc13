<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Authenticate.aspx.cs" Inherits="WebConsumer.Authenticate" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Log in</h2>
    <asp:LinkButton ID="LinkButton1" runat="server" Visible="false" OnClick="LinkButton1_Click">Log off</asp:LinkButton>
    <p><span id="failureSpan" runat="server" style="color: Red"><asp:Literal ID="FailureText" runat="server" /></span></p>
    <asp:Panel ID="uxInvoicesPanel" runat="server">
        <p><asp:Label ID="Label1" runat="server" AssociatedControlID="uxUsernameTextBox" Text="User name:" />
            <asp:TextBox ID="uxUsernameTextBox" runat="server" /></p>
        <p><asp:Label ID="Label2" runat="server" AssociatedControlID="uxPasswordTextBox" Text="Password:" />
            <asp:TextBox ID="uxPasswordTextBox" runat="server" TextMode="Password" /></p>
        <p><asp:Label ID="Label3" runat="server" AssociatedControlID="uxOrganizationTextBox" Text="Organization:" />
            <asp:TextBox ID="uxOrganizationTextBox" runat="server" /></p>
    </asp:Panel>
    <asp:Button ID="SubmitButton" runat="server" Text="Log in" OnClick="SubmitButton_Click" />
</asp:Content>
