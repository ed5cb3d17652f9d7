<%@ Application Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Global" %>
