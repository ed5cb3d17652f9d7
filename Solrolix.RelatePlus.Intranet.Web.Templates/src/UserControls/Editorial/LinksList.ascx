<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Editorial.LinksList" %>
<asp:Repeater ID="linksRepeater" runat="server" OnItemDataBound="linksRepeater_ItemDataBound">
    <HeaderTemplate><ul></HeaderTemplate>
    <ItemTemplate><li><asp:HyperLink ID="hyperLinkObject" runat="server" /></li></ItemTemplate>
    <FooterTemplate></ul></FooterTemplate>
</asp:Repeater>
