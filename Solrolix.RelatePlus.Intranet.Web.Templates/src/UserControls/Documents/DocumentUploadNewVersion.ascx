<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents.DocumentUploadNewVersion" %>
<asp:Label ID="labelChooseFileUpdate" runat="server" AssociatedControlID="fileInputUpdate" />
<asp:FileUpload ID="fileInputUpdate" runat="server" />
<asp:RequiredFieldValidator ID="requiredFieldValidatorSelectFileUpdate" runat="server" ControlToValidate="fileInputUpdate" ValidationGroup="newVersion" />
<asp:LinkButton ID="linkButtonUploadFileUpdate" runat="server" ValidationGroup="newVersion" OnClick="linkButtonUploadFileUpdate_Click" />
