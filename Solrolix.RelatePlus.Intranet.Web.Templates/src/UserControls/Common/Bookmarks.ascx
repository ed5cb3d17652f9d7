<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.Bookmarks" %>
<div id="bookmarks">
    <h2><asp:Literal ID="literalBookmarksHeading" runat="server" /></h2>
    <asp:HyperLink ID="hyperLinkBookmarkExpand" runat="server" />
    <asp:Label ID="labelName" runat="server" AssociatedControlID="textBoxName" />
    <asp:TextBox ID="textBoxName" runat="server" />
    <asp:RequiredFieldValidator ID="requiredFieldValidatorName" runat="server" ControlToValidate="textBoxName" ValidationGroup="bookmarks" EnableClientScript="false" />
    <asp:LinkButton ID="linkButtonBookmark" runat="server" ValidationGroup="bookmarks" OnClick="linkButtonBookmark_Click" />
    <asp:ListView ID="listViewBookmarks" runat="server" OnItemCreated="listViewBookmarks_ItemCreated" OnItemDataBound="listViewBookmarks_ItemDataBound">
        <LayoutTemplate><ul><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
        <ItemTemplate><li><asp:HyperLink ID="hyperLinkBookmark" runat="server" /> <asp:LinkButton ID="linkButtonRemoveBookmark" runat="server" CausesValidation="false" OnCommand="linkButtonRemoveBookmark_Command" /></li></ItemTemplate>
        <EmptyDataTemplate><p><asp:Literal ID="literalBlankBookmarks" runat="server" /></p></EmptyDataTemplate>
    </asp:ListView>
</div>
