<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultItems.DocumentSearchResultItem" %>
<asp:HyperLink ID="hyperLinkTitle" runat="server" />
