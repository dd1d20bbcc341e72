<%@ Application Codebehind="Global.asax.cs" Inherits="Server_Rest.WebApiApplication" Language="C#" %>
