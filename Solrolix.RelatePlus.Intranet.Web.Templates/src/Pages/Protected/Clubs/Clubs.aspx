<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/StandardMasterPage.master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs.Clubs" %>
<%@ Register TagPrefix="uc" TagName="FilterSelection" Src="~/Templates/UserControls/Common/FilterSelection.ascx" %>
<%@ Register TagPrefix="uc" TagName="ClubForm" Src="~/Templates/UserControls/Clubs/ClubForm.ascx" %>
<%@ Register TagPrefix="uc" TagName="ClubList" Src="~/Templates/UserControls/Clubs/ClubList.ascx" %>
<%@ Register TagPrefix="uc" TagName="Paging" Src="~/Templates/UserControls/Common/Paging.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderPageContent" runat="server">
    <uc:FilterSelection ID="filterSelection" runat="server" />
    <h1><asp:Literal ID="literalHeading" runat="server" /></h1>
    <asp:PlaceHolder ID="placeHolderAddClub" runat="server" Visible="false">
        <asp:HyperLink ID="hyperLinkCreateClub" runat="server" NavigateUrl="#" />
        <uc:ClubForm ID="clubForm" runat="server" />
    </asp:PlaceHolder>
    <uc:ClubList ID="clubList" runat="server" />
    <uc:Paging ID="paging" runat="server" />
</asp:Content>
