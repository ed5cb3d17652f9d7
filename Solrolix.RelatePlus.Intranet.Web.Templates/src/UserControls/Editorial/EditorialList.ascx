<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Editorial.EditorialList" %>
<h2><asp:Literal ID="literalColumnTitle" runat="server" /></h2>
<asp:ListView ID="listViewEditorialPages" runat="server" OnItemDataBound="listViewEditorialPages_ItemDataBound" OnItemCreated="listViewEditorialPages_ItemCreated">
    <LayoutTemplate><ul><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
    <ItemTemplate>
        <li>
            <asp:HyperLink ID="hyperlinkEditorialPage" runat="server" />
            <asp:Literal ID="publishedEditorialPage" runat="server" />
            <asp:Literal ID="literalMainIntro" runat="server" />
            <asp:Literal ID="literalComments" runat="server" />
        </li>
    </ItemTemplate>
    <EmptyDataTemplate><p><asp:Literal ID="literalNoPagesMessage" runat="server" /></p></EmptyDataTemplate>
</asp:ListView>
