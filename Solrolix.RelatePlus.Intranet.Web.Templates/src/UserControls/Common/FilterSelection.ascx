<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.FilterSelection" %>
<h2><asp:Literal ID="literalHeading" runat="server" /></h2>
<ul>
    <li id="liViewAll" runat="server"><asp:HyperLink ID="hyperLinkViewAll" runat="server" /></li>
    <asp:Repeater ID="repeaterFilters" runat="server" OnItemDataBound="repeaterFilters_ItemDataBound">
        <ItemTemplate><li id="liFilter" runat="server"><asp:HyperLink ID="hyperLinkFilter" runat="server" /></li></ItemTemplate>
    </asp:Repeater>
</ul>
