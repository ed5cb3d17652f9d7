<%@ Page Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.TestClients.ThrowException" %>
<!DOCTYPE html>
<html>
<body><form id="form1" runat="server"></form></body>
</html>
