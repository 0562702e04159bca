<%@ Application Codebehind="Global.asax.cs" Inherits="FendeVan.Clients.Quanedor.Web.MvcApplication" Language="C#" %>
