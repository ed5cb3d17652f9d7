<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/FormMasterPage.master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Profile.WriteBlogEntry" %>
<%@ Register TagPrefix="rp" Namespace="Solrolix.RelatePlus.Intranet.Web.Templates.WebControls" Assembly="Solrolix.RelatePlus.Intranet.Web.Templates" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderContent" runat="server">
    <h1><asp:Literal ID="literalPageHeading" runat="server" /></h1>
    <asp:Label ID="labelHeader" runat="server" AssociatedControlID="textBoxHeader" /> <asp:TextBox ID="textBoxHeader" runat="server" />
    <asp:RequiredFieldValidator ID="requiredFieldValidatorHeader" runat="server" ControlToValidate="textBoxHeader" /><br />
    <asp:Label ID="labelBody" runat="server" AssociatedControlID="editorBody" /> <rp:RelatePlusEditor ID="editorBody" runat="server" GlobalSettingsName="SiteEditor" />
    <asp:RequiredFieldValidator ID="requiredFieldValidatorBody" runat="server" ControlToValidate="editorBody" /><br />
    <asp:LinkButton ID="linkButtonRemove" runat="server" Visible="false" CausesValidation="false" OnClick="linkButtonRemove_Click" />
    <asp:LinkButton ID="linkButtonSubmit" runat="server" OnClick="linkButtonSubmit_Click" />
</asp:Content>
