<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images.ImageForm" %>
<%@ Register TagPrefix="uc" TagName="CategorySelection" Src="~/Templates/UserControls/Common/CategorySelection.ascx" %>
<asp:Image ID="imageThumbnail" runat="server" />
<asp:Label ID="labelName" runat="server" AssociatedControlID="textBoxName" />
<asp:TextBox ID="textBoxName" runat="server" />
<asp:RequiredFieldValidator ID="requiredFieldValidatorName" runat="server" ControlToValidate="textBoxName" Display="Dynamic" />
<asp:PlaceHolder ID="placeHolderCategory" runat="server" Visible="false">
    <asp:Label ID="labelCategory" runat="server" />
    <uc:CategorySelection ID="categorySelection" runat="server" />
</asp:PlaceHolder>
<asp:HyperLink ID="hyperLinkBack" runat="server" />
<asp:LinkButton ID="linkButtonSave" runat="server" OnClick="linkButtonSave_Click" />
<asp:LinkButton ID="linkButtonRemove" runat="server" Visible="false" CausesValidation="false" OnClick="linkButtonRemove_Click" />
