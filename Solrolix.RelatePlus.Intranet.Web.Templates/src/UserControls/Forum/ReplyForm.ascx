<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum.ReplyForm" %>
<%@ Register TagPrefix="rp" Namespace="Solrolix.RelatePlus.Intranet.Web.Templates.WebControls" Assembly="Solrolix.RelatePlus.Intranet.Web.Templates" %>
<div id="forum-reply">
    <rp:RelatePlusEditor ID="editorBody" runat="server" />
    <asp:RequiredFieldValidator ID="requiredFieldValidatorReply" runat="server" ControlToValidate="editorBody" ValidationGroup="reply" />
    <asp:LinkButton ID="linkButtonPostReply" runat="server" OnClick="linkButtonPostReply_Click" ValidationGroup="reply" />
</div>
