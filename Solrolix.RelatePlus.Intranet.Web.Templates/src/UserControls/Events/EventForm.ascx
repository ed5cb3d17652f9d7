<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Events.EventForm" %>
<%@ Register TagPrefix="uc" TagName="CategorySelection" Src="~/Templates/UserControls/Common/CategorySelection.ascx" %>
<%@ Register TagPrefix="rp" Namespace="Solrolix.RelatePlus.Intranet.Web.Templates.WebControls" Assembly="Solrolix.RelatePlus.Intranet.Web.Templates" %>
<div id="articleForm" runat="server">
    <asp:Label ID="labelTitle" runat="server" AssociatedControlID="textBoxTitle" />
    <asp:RequiredFieldValidator ID="requiredFieldValidatorHeader" runat="server" ControlToValidate="textBoxTitle" />
    <asp:TextBox ID="textBoxTitle" runat="server" />
    <asp:Label ID="labelPlace" runat="server" AssociatedControlID="textBoxPlace" />
    <asp:TextBox ID="textBoxPlace" runat="server" />
    <asp:Label ID="labelScheduling" runat="server" />
    <asp:CustomValidator ID="customValidatorStartDate" runat="server" OnServerValidate="customValidatorStartDate_ServerValidate" />
    <asp:Label ID="labelStartDate" runat="server" AssociatedControlID="textBoxStartDate" />
    <asp:TextBox ID="textBoxStartDate" runat="server" />
    <asp:LinkButton ID="linkButtonCalendarStart" runat="server" Visible="false" />
    <asp:TextBox ID="textBoxStartTime" runat="server" />
    <asp:CheckBox ID="checkBoxAllDay" runat="server" />
    <asp:Label ID="labelEndDate" runat="server" AssociatedControlID="textBoxEndDate" />
    <asp:TextBox ID="textBoxEndDate" runat="server" />
    <asp:LinkButton ID="linkButtonCalendarEnd" runat="server" Visible="false" />
    <asp:TextBox ID="textBoxEndTime" runat="server" />
    <asp:CustomValidator ID="customValidatorEndDate" runat="server" OnServerValidate="customValidatorEndDate_ServerValidate" />
    <asp:Label ID="labelOrganizer" runat="server" AssociatedControlID="textBoxOrganizer" />
    <asp:TextBox ID="textBoxOrganizer" runat="server" />
    <asp:Label ID="labelBody" runat="server" AssociatedControlID="editorBody" />
    <rp:RelatePlusEditor ID="editorBody" runat="server" />
    <asp:PlaceHolder ID="placeHolderCategories" runat="server" Visible="false">
        <asp:Label ID="labelCategories" runat="server" />
        <uc:CategorySelection ID="categorySelection" runat="server" />
    </asp:PlaceHolder>
    <asp:LinkButton ID="linkButtonRemove" runat="server" Visible="false" CausesValidation="false" OnClick="linkButtonRemove_Click" />
    <asp:LinkButton ID="linkButtonSave" runat="server" OnClick="linkButtonSave_Click" />
</div>
