<%@ Application Inherits="PSExplorer.MvcApplication" Language="C#" %>
