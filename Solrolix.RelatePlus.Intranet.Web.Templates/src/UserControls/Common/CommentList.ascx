<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.CommentList" %>
<asp:ListView ID="listViewComments" runat="server" OnLayoutCreated="listViewComments_LayoutCreated" OnItemDataBound="listViewComments_ItemDataBound">
    <LayoutTemplate>
        <h3><asp:Literal ID="literalCommentsHeader" runat="server" /></h3>
        <ul><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul>
        <asp:PlaceHolder ID="placeHolderFooter" runat="server" />
    </LayoutTemplate>
    <ItemTemplate>
        <li><asp:Image ID="imageCommenter" runat="server" /> <asp:HyperLink ID="hyperLinkCommenter" runat="server" /> <asp:Literal ID="literalTimeAgo" runat="server" />
            <p><asp:Literal ID="literalComment" runat="server" /></p>
            <asp:LinkButton ID="linkButtonRemoveComment" runat="server" Visible="false" CausesValidation="false" OnCommand="linkButtonRemoveComment_Command" /></li>
    </ItemTemplate>
</asp:ListView>
<asp:PlaceHolder ID="PlaceHolderAddComment" runat="server" Visible="false">
    <h3><asp:Literal ID="literalCreateCommentHeader" runat="server" /></h3>
    <asp:TextBox ID="textBoxComment" runat="server" TextMode="MultiLine" />
    <asp:RequiredFieldValidator ID="requiredFieldValidatorComment" runat="server" ControlToValidate="textBoxComment" ValidationGroup="comment" />
    <asp:LinkButton ID="linkButtonAddComment" runat="server" ValidationGroup="comment" OnClick="linkButtonAddComment_Click" />
</asp:PlaceHolder>
