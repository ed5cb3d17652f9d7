<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.Breadcrumbs" %>
<asp:ListView ID="listViewBreadcrumb" runat="server" OnItemDataBound="listViewBreadcrumb_ItemDataBound">
    <LayoutTemplate><ul id="breadcrumbs"><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
    <ItemTemplate><li><asp:HyperLink ID="hyperLinkPage" runat="server" Visible="false" /><asp:Literal ID="literalCurrentPage" runat="server" /></li></ItemTemplate>
</asp:ListView>
