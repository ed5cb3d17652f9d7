<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.Paging" %>
<asp:HyperLink ID="hyperLinkFirst" runat="server" />
<asp:HyperLink ID="hyperLinkPrevious" runat="server" />
<asp:Repeater ID="repeaterPages" runat="server" OnItemDataBound="repeaterPages_ItemDataBound">
    <ItemTemplate><asp:HyperLink ID="hyperLinkPage" runat="server" /></ItemTemplate>
</asp:Repeater>
<asp:HyperLink ID="hyperLinkNext" runat="server" />
<asp:HyperLink ID="hyperLinkLast" runat="server" />
