<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultList" %>
<asp:ListView ID="listViewResult" runat="server" OnItemDataBound="listViewResult_ItemDataBound">
    <LayoutTemplate><ul class="searchResult"><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
    <ItemTemplate><li><asp:PlaceHolder ID="placeHolderSearchResultItem" runat="server" /></li></ItemTemplate>
</asp:ListView>
