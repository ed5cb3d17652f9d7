<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedList" %>
<%@ Register TagPrefix="uc" TagName="NewsfeedListItemIcons" Src="~/Templates/UserControls/NewsFeed/NewsfeedListItemIcons.ascx" %>
<asp:ListView ID="listViewNewsFeedStories" runat="server" OnItemCreated="listViewNewsFeedStories_ItemCreated" OnItemDataBound="listViewNewsFeedStories_ItemDataBound">
    <LayoutTemplate><div class="newsFeed"><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></div></LayoutTemplate>
    <ItemTemplate>
        <asp:PlaceHolder ID="placeHolderFeedItem" runat="server">
            <article id="articleFeedItem" runat="server" class="feedItem">
                <uc:NewsfeedListItemIcons ID="newsfeedListItemIcons" runat="server" />
                <asp:PlaceHolder ID="placeHolderStory" runat="server" />
                <asp:Literal ID="literalDate" runat="server" />
            </article>
        </asp:PlaceHolder>
    </ItemTemplate>
    <EmptyDataTemplate><p><asp:Literal ID="literalBlankState" runat="server" /></p></EmptyDataTemplate>
</asp:ListView>
