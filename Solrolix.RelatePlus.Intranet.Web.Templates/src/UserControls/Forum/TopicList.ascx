<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum.TopicList" %>
<asp:ListView ID="listViewTopics" runat="server" OnLayoutCreated="listViewTopics_LayoutCreated" OnItemCreated="listViewTopics_ItemCreated" OnItemDataBound="listViewTopics_ItemDataBound">
    <LayoutTemplate>
        <table>
            <tr><th><asp:Literal ID="literalColumnTopicHeader" runat="server" /></th><th><asp:Literal ID="literalColumnPostsHeader" runat="server" /></th></tr>
            <tr id="itemPlaceholder" runat="server" />
        </table>
    </LayoutTemplate>
    <ItemTemplate>
        <tr>
            <td><asp:HyperLink ID="hyperLinkTopicLink" runat="server"><asp:Literal ID="literalTopicName" runat="server" /></asp:HyperLink> <asp:Literal ID="literalDate" runat="server" /> <asp:Literal ID="literalByLine" runat="server" /></td>
            <td><asp:Literal ID="literalReplies" runat="server" /></td>
        </tr>
    </ItemTemplate>
    <EmptyDataTemplate><p><asp:Literal ID="literalNoTopicsMessage" runat="server" /></p></EmptyDataTemplate>
</asp:ListView>
