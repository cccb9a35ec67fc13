<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="About.aspx.cs" Inherits="WebConsumer.About" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>About</h2>
    <p>A staff site for the training-classes Web API: classes, their enrollments and fees, and invoices with their items and transactions.</p>
</asp:Content>
