<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.ExternalLinks" %>
<div id="externalLinks">
    <h2><asp:Literal ID="literalHeading" runat="server" /></h2>
    <asp:PlaceHolder ID="placeHolderAddLink" runat="server" Visible="false">
        <asp:HyperLink ID="hyperLinkExpandForm" runat="server" />
        <asp:Label ID="labelName" runat="server" AssociatedControlID="textBoxLinkName" />
        <asp:TextBox ID="textBoxLinkName" runat="server" />
        <asp:RequiredFieldValidator ID="requiredFieldValidatorLinkName" runat="server" ControlToValidate="textBoxLinkName" ValidationGroup="externalLinks" EnableClientScript="false" />
        <asp:Label ID="labelUrl" runat="server" AssociatedControlID="textBoxLinkUrl" />
        <asp:TextBox ID="textBoxLinkUrl" runat="server" />
        <asp:RequiredFieldValidator ID="requiredFieldValidatorLinkUrl" runat="server" ControlToValidate="textBoxLinkUrl" ValidationGroup="externalLinks" EnableClientScript="false" />
        <asp:LinkButton ID="linkButtonSave" runat="server" ValidationGroup="externalLinks" OnClick="linkButtonSave_Click" />
    </asp:PlaceHolder>
    <asp:ListView ID="listViewLinks" runat="server" OnItemCreated="listViewLinks_ItemCreated" OnItemDataBound="listViewLinks_ItemDataBound">
        <LayoutTemplate><ul><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
        <ItemTemplate><li><asp:HyperLink ID="hyperLinkLink" runat="server" /> <asp:LinkButton ID="linkButtonRemoveLink" runat="server" Visible="false" CausesValidation="false" OnCommand="linkButtonRemoveLink_Command" /></li></ItemTemplate>
        <EmptyDataTemplate><p><asp:Literal ID="literalBlankState" runat="server" /></p></EmptyDataTemplate>
    </asp:ListView>
</div>
