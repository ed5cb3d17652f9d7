<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/ClubMasterPage.Master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs.ClubDocuments" %>
<%@ Register TagPrefix="uc" TagName="DocumentsList" Src="~/Templates/UserControls/Documents/DocumentsList.ascx" %>
<%@ Register TagPrefix="uc" TagName="Paging" Src="~/Templates/UserControls/Common/Paging.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderEntityContent" runat="server">
    <uc:DocumentsList ID="documentsList" runat="server" />
    <uc:Paging ID="paging" runat="server" />
</asp:Content>
