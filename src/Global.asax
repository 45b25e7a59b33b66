<%@ Application Codebehind="Global.asax.cs" Inherits="telvoFen.MvcApplication" Language="C#" %>
