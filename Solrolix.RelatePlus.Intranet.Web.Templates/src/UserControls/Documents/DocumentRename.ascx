<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents.DocumentRename" %>
<asp:PlaceHolder ID="placeHolderErrorMessageRename" runat="server" Visible="false"><asp:Label ID="labelErrorMessageRename" runat="server" /></asp:PlaceHolder>
<asp:Label ID="labelRenameDocument" runat="server" AssociatedControlID="textBoxRenameDocument" />
<asp:TextBox ID="textBoxRenameDocument" runat="server" />
<asp:RequiredFieldValidator ID="requiredFieldValidatorRenameDocument" runat="server" ControlToValidate="textBoxRenameDocument" ValidationGroup="rename" />
<asp:LinkButton ID="linkButtonRenameDocument" runat="server" ValidationGroup="rename" OnClick="linkButtonRenameDocument_Click" />
