<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images.ImagesList" %>
<asp:ListView ID="listViewImages" runat="server" OnItemCreated="listViewImages_ItemCreated" OnItemDataBound="listViewImages_ItemDataBound">
    <LayoutTemplate><ul><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
    <ItemTemplate><li><asp:HyperLink ID="hyperLinkImages" runat="server"><asp:Image ID="imageImage" runat="server" /></asp:HyperLink></li></ItemTemplate>
    <EmptyDataTemplate><p><asp:Literal ID="literalBlankState" runat="server" /></p></EmptyDataTemplate>
</asp:ListView>
