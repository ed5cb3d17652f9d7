<%@ Page Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.TestClients.FixSecurity" %>
