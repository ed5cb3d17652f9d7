<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents.DocumentUpload" %>
<%@ Register TagPrefix="uc" TagName="CategorySelection" Src="~/Templates/UserControls/Common/CategorySelection.ascx" %>
<asp:PlaceHolder ID="placeHolderErrorMessageUpload" runat="server" Visible="false"><asp:Label ID="labelErrorMessageUpload" runat="server" /></asp:PlaceHolder>
<asp:Label ID="labelChooseFile" runat="server" AssociatedControlID="fileInput" />
<asp:FileUpload ID="fileInput" runat="server" />
<asp:RequiredFieldValidator ID="requiredFieldValidatorSelectFile" runat="server" ControlToValidate="fileInput" ValidationGroup="upload" />
<asp:Label ID="labelDocumentTitle" runat="server" AssociatedControlID="textBoxDocumentTitle" />
<asp:TextBox ID="textBoxDocumentTitle" runat="server" />
<asp:PlaceHolder ID="placeHolderCategorize" runat="server" Visible="false">
    <asp:Label ID="labelChooseCategories" runat="server" />
    <uc:CategorySelection ID="categorySelectionUpload" runat="server" />
</asp:PlaceHolder>
<asp:LinkButton ID="linkButtonUploadFile" runat="server" ValidationGroup="upload" OnClick="linkButtonUploadFile_Click" />
