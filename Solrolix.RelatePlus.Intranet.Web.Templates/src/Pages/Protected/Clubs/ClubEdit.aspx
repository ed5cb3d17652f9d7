<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/ClubMasterPage.Master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs.ClubEdit" %>
<%@ Register TagPrefix="uc" TagName="ClubForm" Src="~/Templates/UserControls/Clubs/ClubForm.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderEntityContent" runat="server">
    <h2><asp:Literal ID="literalHeading" runat="server" /></h2>
    <uc:ClubForm ID="clubForm" runat="server" />
</asp:Content>
