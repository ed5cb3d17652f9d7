<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Events.EventList" %>
<%@ Register TagPrefix="uc" TagName="DateDisplay" Src="~/Templates/UserControls/Common/DateDisplay.ascx" %>
<asp:ListView ID="listViewEvents" runat="server" OnItemCreated="listViewEvents_ItemCreated" OnItemDataBound="listViewEvents_ItemDataBound">
    <LayoutTemplate><table><tr id="itemPlaceholder" runat="server" /></table></LayoutTemplate>
    <ItemTemplate>
        <tr id="trEventRow" runat="server">
            <td><uc:DateDisplay ID="dateDisplay" runat="server" /></td>
            <td><asp:HyperLink ID="hyperLinkEvent" runat="server" /> <asp:Literal ID="literalDate" runat="server" /> <asp:Literal ID="literalTime" runat="server" /> <asp:Literal ID="literalPlace" runat="server" /></td>
        </tr>
    </ItemTemplate>
    <EmptyDataTemplate><p><asp:Literal ID="literalNoEventsMessage" runat="server" /></p></EmptyDataTemplate>
</asp:ListView>
