<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultItems.ClubSearchResultItem" %>
<asp:HyperLink ID="hyperLinkImageThumbnail" runat="server" />
<asp:HyperLink ID="hyperLinkTitle" runat="server" />
<asp:Literal ID="literalBody" runat="server" />
