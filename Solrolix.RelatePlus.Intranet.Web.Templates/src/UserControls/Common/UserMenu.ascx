<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.UserMenu" %>
<div id="userMenu">
    <asp:Literal ID="literalLoggedInAs" runat="server" /><asp:HyperLink ID="hyperLinkLoggedInAs" runat="server" />
    <asp:HyperLink ID="hyperLinkSettings" runat="server" />
    <asp:LinkButton ID="linkButtonLogOut" runat="server" CausesValidation="false" OnClick="linkButtonLogOut_Click" />
</div>
