<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Clubs.ClubForm" %>
<%@ Register TagPrefix="uc" TagName="CategorySelection" Src="~/Templates/UserControls/Common/CategorySelection.ascx" %>
<div id="articleForm" runat="server" class="articleForm">
    <p><asp:Label ID="labelHeader" runat="server" AssociatedControlID="textBoxHeader" />
        <asp:TextBox ID="textBoxHeader" runat="server" />
        <asp:RequiredFieldValidator ID="requiredFieldValidatorHeader" runat="server" ControlToValidate="textBoxHeader" EnableClientScript="false" /></p>
    <p><asp:Label ID="labelBody" runat="server" AssociatedControlID="textBoxDescription" />
        <asp:TextBox ID="textBoxDescription" runat="server" TextMode="MultiLine" />
        <asp:RequiredFieldValidator ID="requiredFieldValidatorBody" runat="server" ControlToValidate="textBoxDescription" EnableClientScript="false" /></p>
    <asp:PlaceHolder ID="placeHolderHidden" runat="server" Visible="false">
        <p><asp:CheckBox ID="checkBoxHidden" runat="server" /> <asp:Label ID="labelHidden" runat="server" AssociatedControlID="checkBoxHidden" /></p>
    </asp:PlaceHolder>
    <p><asp:Label ID="labelCategories" runat="server" /></p>
    <uc:CategorySelection ID="categorySelection" runat="server" />
    <p><asp:Label ID="labelClubPhoto" runat="server" AssociatedControlID="fileUploadClubPhoto" />
        <asp:FileUpload ID="fileUploadClubPhoto" runat="server" />
        <asp:CustomValidator ID="customValidatorClubPhoto" runat="server" Text="Invalid photo" OnServerValidate="customValidatorClubPhoto_ServerValidate" /></p>
    <p><asp:LinkButton ID="linkButtonRemove" runat="server" Visible="false" CausesValidation="false" OnClick="linkButtonRemove_Click" />
        <asp:LinkButton ID="linkButtonSubmit" runat="server" OnClick="linkButtonSubmit_Click" /></p>
</div>
