<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedFilterSelection" %>
<h2><asp:Literal ID="literalHeading" runat="server" /></h2>
<ul>
    <li id="liViewAll" runat="server"><asp:HyperLink ID="hyperLinkViewAll" runat="server" /></li>
    <asp:Repeater ID="repeaterFilters" runat="server" OnItemDataBound="repeaterFilters_ItemDataBound">
        <ItemTemplate><li id="liFilter" runat="server"><asp:HyperLink ID="hyperLinkFilter" runat="server" />
            <asp:LinkButton ID="linkButtonRemoveFilter" runat="server" Text="remove" Visible="false" OnCommand="linkButtonRemoveFilter_Command" /></li></ItemTemplate>
    </asp:Repeater>
</ul>
<asp:PlaceHolder ID="placeHolderAddFilters" runat="server" Visible="false"><asp:HyperLink ID="hyperLinkAddFilter" runat="server" /></asp:PlaceHolder>
<asp:PlaceHolder ID="placeHolderAddMandatoryFilter" runat="server" Visible="false"><asp:HyperLink ID="hyperLinkAddMandatoryFilter" runat="server" /></asp:PlaceHolder>
