<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultItems.EditorialSearchResultItem" %>
<asp:HyperLink ID="hyperLinkTitle" runat="server" />
<asp:PlaceHolder ID="placeHolderBody" runat="server" Visible="false"><asp:Literal ID="literalBody" runat="server" /></asp:PlaceHolder>
