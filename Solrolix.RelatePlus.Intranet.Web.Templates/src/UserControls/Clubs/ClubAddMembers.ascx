<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Clubs.ClubAddMembers" %>
<p><label for="selectMembersToAdd"><asp:Literal ID="literalMembersToAdd" runat="server" /></label>
    <select id="selectMembersToAdd" name="selectMembersToAdd" multiple="multiple"></select>
    <asp:LinkButton ID="linkButtonAdd" runat="server" OnClick="linkButtonAdd_Click" /></p>
