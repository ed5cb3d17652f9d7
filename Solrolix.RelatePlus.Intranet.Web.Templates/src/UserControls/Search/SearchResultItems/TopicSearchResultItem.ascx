<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultItems.TopicSearchResultItem" %>
<asp:HyperLink ID="hyperLinkTitle" runat="server" />
<asp:Literal ID="literalBody" runat="server" />
