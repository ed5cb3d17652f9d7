<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.SearchField" %>
<asp:TextBox ID="textBoxSearchInput" runat="server" />
<asp:Button ID="buttonSearch" runat="server" OnClick="buttonSearch_Click" />
