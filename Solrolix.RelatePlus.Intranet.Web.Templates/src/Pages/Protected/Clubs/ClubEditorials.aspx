<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/ClubMasterPage.Master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs.ClubEditorials" %>
<%@ Register TagPrefix="uc" TagName="EditorialList" Src="~/Templates/UserControls/Editorial/EditorialList.ascx" %>
<%@ Register TagPrefix="uc" TagName="Paging" Src="~/Templates/UserControls/Common/Paging.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderEntityContent" runat="server">
    <h2><asp:Literal ID="literalHeading" runat="server" /></h2>
    <asp:PlaceHolder ID="placeHolderCreateEditorial" runat="server" Visible="false">
        <asp:HyperLink ID="hyperLinkCreateEditorial" runat="server" />
    </asp:PlaceHolder>
    <uc:EditorialList ID="editorialList" runat="server" />
    <uc:Paging ID="paging" runat="server" />
</asp:Content>
