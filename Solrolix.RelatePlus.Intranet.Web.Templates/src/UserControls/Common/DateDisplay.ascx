<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.DateDisplay" %>
<asp:Literal ID="literalDay" runat="server" /> <asp:Literal ID="literalMonth" runat="server" /> <asp:Literal ID="literalYear" runat="server" />
