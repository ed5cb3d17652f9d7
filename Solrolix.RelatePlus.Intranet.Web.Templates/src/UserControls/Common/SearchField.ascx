<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.SearchField" %>
<asp:Panel runat="server" DefaultButton="buttonSearch">
    <asp:TextBox ID="textBoxSearchInput" runat="server" />
    <asp:Button ID="buttonSearch" runat="server" UseSubmitBehavior="false" OnClick="buttonSearch_Click" />
</asp:Panel>
