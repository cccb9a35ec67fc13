<%@ Application Codebehind="Global.asax.cs" Inherits="WebConsumer.Global" Language="C#" %>
