<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Profile.StatusField" %>
<asp:PlaceHolder ID="placeHolderDisplay" runat="server">
    <p><asp:Literal ID="literalStatusMessage" runat="server" /></p>
    <p><asp:Literal ID="literalStatusmessageDateUpdated" runat="server" /></p>
    <asp:LinkButton ID="linkButtonEnableUpdateStatus" runat="server" Visible="false" CausesValidation="false" OnClick="linkButtonEnableUpdateStatus_Click" />
</asp:PlaceHolder>
<asp:PlaceHolder ID="placerHolderEdit" runat="server" Visible="false">
    <asp:TextBox ID="textBoxProfileStatus" runat="server" />
    <p><asp:Literal ID="literalStatusmessageDateUpdatedEdit" runat="server" /></p>
    <asp:LinkButton ID="linkButtonUpdateStatus" runat="server" CausesValidation="false" OnClick="linkButtonUpdateStatus_Click" />
</asp:PlaceHolder>
