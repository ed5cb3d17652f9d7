<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Blogs.BlogEntryList" %>
<asp:ListView ID="listViewBlogEntries" runat="server" OnItemCreated="listViewBlogEntries_ItemCreated" OnItemDataBound="listViewBlogEntries_ItemDataBound">
    <LayoutTemplate><ul><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
    <ItemTemplate>
        <li><asp:HyperLink ID="hyperLinkBlogEntryHeader" runat="server" /> <asp:Literal ID="literalLastUpdated" runat="server" /> (<asp:Literal ID="literalComments" runat="server" />)
            <div><asp:Literal ID="literalBlogEntryContent" runat="server" /></div></li>
    </ItemTemplate>
    <EmptyDataTemplate><p><asp:Literal ID="literalBlankState" runat="server" /></p></EmptyDataTemplate>
</asp:ListView>
