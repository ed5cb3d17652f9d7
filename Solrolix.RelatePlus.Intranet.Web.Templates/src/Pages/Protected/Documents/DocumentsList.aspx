<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/StandardMasterPage.master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Documents.DocumentsList" %>
<%@ Register TagPrefix="uc" TagName="FilterSelection" Src="~/Templates/UserControls/Common/FilterSelection.ascx" %>
<%@ Register TagPrefix="uc" TagName="DocumentsList" Src="~/Templates/UserControls/Documents/DocumentsList.ascx" %>
<%@ Register TagPrefix="uc" TagName="Paging" Src="~/Templates/UserControls/Common/Paging.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderPageContent" runat="server">
    <uc:FilterSelection ID="filterSelection" runat="server" />
    <uc:DocumentsList ID="documentsList" runat="server" />
    <uc:Paging ID="paging" runat="server" />
</asp:Content>
