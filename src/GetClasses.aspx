<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="GetClasses.aspx.cs" Inherits="WebConsumer.GetClasses" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Classes</h2>
    <p><span id="failureSpan" runat="server" style="color: Red"><asp:Literal ID="FailureText" runat="server" /></span></p>
    <asp:Panel ID="Panel1" runat="server">
        <p><asp:Label ID="Label4" runat="server" AssociatedControlID="uxLocationTextBox" Text="Location:" />
            <asp:TextBox ID="uxLocationTextBox" runat="server" /></p>
        <p><asp:Label ID="Label1" runat="server" AssociatedControlID="uxDateFromTextBox" Text="Date from:" />
            <asp:TextBox ID="uxDateFromTextBox" runat="server" /></p>
        <p><asp:Label ID="Label2" runat="server" AssociatedControlID="uxDateToTextBox" Text="Date to:" />
            <asp:TextBox ID="uxDateToTextBox" runat="server" /></p>
        <p><asp:Label ID="Label3" runat="server" AssociatedControlID="uxCourseIdTextBox" Text="Course id:" />
            <asp:TextBox ID="uxCourseIdTextBox" runat="server" /></p>
        <asp:Button ID="uxGetClassesButton" runat="server" Text="Get classes" OnClick="uxGetClassesButton_Click" />
    </asp:Panel>
    <p><asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/AddEditClass.aspx">Add a class</asp:HyperLink></p>
    <asp:GridView ID="uxClassesGridView" runat="server" DataKeyNames="EventID"
        OnSelectedIndexChanged="uxClassesGridView_SelectedIndexChanged" OnRowEditing="uxClassesGridView_RowEditing">
        <Columns>
            <asp:CommandField ShowSelectButton="true" ShowEditButton="true" />
        </Columns>
    </asp:GridView>
</asp:Content>
