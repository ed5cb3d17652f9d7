<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/ProfileMasterPage.master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Profile.EditProfile" %>
<%@ Register TagPrefix="uc" TagName="CategorySelection" Src="~/Templates/UserControls/Common/CategorySelection.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderEntityContent" runat="server">
    <h2><asp:Literal ID="literalHeading" runat="server" /></h2>
    <asp:Label ID="labelFirstName" runat="server" AssociatedControlID="textBoxFirstName" /> <asp:TextBox ID="textBoxFirstName" runat="server" />
    <asp:RequiredFieldValidator ID="requiredFieldValidatorFirstName" runat="server" ControlToValidate="textBoxFirstName" /><br />
    <asp:Label ID="labelLastName" runat="server" AssociatedControlID="textBoxLastName" /> <asp:TextBox ID="textBoxLastName" runat="server" />
    <asp:RequiredFieldValidator ID="requiredFieldValidatorLastName" runat="server" ControlToValidate="textBoxLastName" /><br />
    <asp:Label ID="labelEmail" runat="server" AssociatedControlID="textBoxEmail" /> <asp:TextBox ID="textBoxEmail" runat="server" /><br />
    <asp:Label ID="labelPhoneNumber1" runat="server" AssociatedControlID="textBoxPhoneNumber1" /> <asp:TextBox ID="textBoxPhoneNumber1" runat="server" /><br />
    <asp:Label ID="labelPhoneNumber2" runat="server" AssociatedControlID="textBoxPhoneNumber2" /> <asp:TextBox ID="textBoxPhoneNumber2" runat="server" /><br />
    <asp:Label ID="labelIM" runat="server" AssociatedControlID="textBoxIM" /> <asp:TextBox ID="textBoxIM" runat="server" /><br />
    <asp:Label ID="labelOrganizationUnit" runat="server" /> <uc:CategorySelection ID="categorySelectionUnit" runat="server" />
    <asp:Label ID="labelTitle" runat="server" /> <uc:CategorySelection ID="categorySelectionTitle" runat="server" />
    <asp:Label ID="labelCompetence" runat="server" AssociatedControlID="textBoxCompetenceTag" /> <asp:TextBox ID="textBoxCompetenceTag" runat="server" /><br />
    <asp:Label ID="labelEmailNotification" runat="server" /> <asp:CheckBox ID="checkBoxEmailNotification" runat="server" /><br />
    <asp:Image ID="imageProfilePhoto" runat="server" />
    <asp:Label ID="labelProfilePhoto" runat="server" AssociatedControlID="fileUploadProfilePhoto" /> <asp:FileUpload ID="fileUploadProfilePhoto" runat="server" />
    <asp:CustomValidator ID="customValidatorProfilePhoto" runat="server" OnServerValidate="customValidatorProfilePhoto_ServerValidate" /><br />
    <asp:LinkButton ID="linkButtonSave" runat="server" OnClick="linkButtonSave_Click" />
</asp:Content>
