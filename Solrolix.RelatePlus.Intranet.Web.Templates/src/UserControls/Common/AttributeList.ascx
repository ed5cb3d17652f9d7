<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.AttributeList" %>
<asp:ListView ID="listViewValues" runat="server" OnItemDataBound="listViewValues_ItemDataBound">
    <LayoutTemplate><dl><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></dl></LayoutTemplate>
    <ItemTemplate><dt><asp:Literal ID="literalFieldName" runat="server" /></dt><dd><asp:Literal ID="literalValue" runat="server" /></dd></ItemTemplate>
</asp:ListView>
