<%@ Application Inherits="Nortebex.Syllabus.ControlesGenerales.Web.Global" Language="C#" %>
