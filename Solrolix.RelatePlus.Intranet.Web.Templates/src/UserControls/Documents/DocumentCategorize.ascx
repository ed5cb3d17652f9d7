<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents.DocumentCategorize" %>
<%@ Register TagPrefix="uc" TagName="CategorySelection" Src="~/Templates/UserControls/Common/CategorySelection.ascx" %>
<asp:PlaceHolder ID="placeHolderErrorMessageCategorize" runat="server" Visible="false"><asp:Label ID="labelErrorMessageCategorize" runat="server" /></asp:PlaceHolder>
<asp:Label ID="labelChooseCategories" runat="server" />
<uc:CategorySelection ID="categorySelection" runat="server" />
<asp:LinkButton ID="linkButtonCategorize" runat="server" CausesValidation="false" OnClick="linkButtonCategorize_Click" />
