<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images.EditUploadedImages" %>
<%@ Register TagPrefix="uc" TagName="CategorySelection" Src="~/Templates/UserControls/Common/CategorySelection.ascx" %>
<%-- AutoID: a category box in a row reads its posted checks only when its client ID is as long as its name. --%>
<asp:ListView ID="listViewEditImages" runat="server" DataKeyNames="ID" ClientIDMode="AutoID" OnItemDataBound="listViewEditImages_ItemDataBound">
    <LayoutTemplate><ul><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
    <ItemTemplate>
        <li>
            <asp:Image ID="imageThumbnail" runat="server" />
            <asp:Label ID="labelName" runat="server" AssociatedControlID="textBoxName" />
            <asp:TextBox ID="textBoxName" runat="server" />
            <asp:RequiredFieldValidator ID="requiredFieldValidatorName" runat="server" ControlToValidate="textBoxName" Display="Dynamic" />
            <asp:Label ID="labelCategory" runat="server" />
            <asp:PlaceHolder ID="placeHolderCategory" runat="server" Visible="false"><uc:CategorySelection ID="categorySelection" runat="server" /></asp:PlaceHolder>
            <asp:LinkButton ID="linkButtonDelete" runat="server" CausesValidation="false" OnCommand="linkButtonDelete_Command" />
        </li>
    </ItemTemplate>
</asp:ListView>
<asp:HyperLink ID="hyperLinkBack" runat="server" Visible="false" />
<asp:LinkButton ID="linkButtonSave" runat="server" OnClick="linkButtonSave_Click" />
