<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.SearchItemMetaAttributes" %>
<asp:Repeater ID="repeaterAttributes" runat="server" OnItemDataBound="repeaterAttributes_ItemDataBound">
    <ItemTemplate><span><asp:Literal ID="literalKey" runat="server" /> <asp:Literal ID="literalValue" runat="server" /></span></ItemTemplate>
</asp:Repeater>
