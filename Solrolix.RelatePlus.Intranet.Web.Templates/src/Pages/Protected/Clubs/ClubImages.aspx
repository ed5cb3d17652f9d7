<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/ClubMasterPage.Master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs.ClubImages" %>
<%@ Register TagPrefix="uc" TagName="ImageUploader" Src="~/Templates/UserControls/Images/ImageUploader.ascx" %>
<%@ Register TagPrefix="uc" TagName="ImagesList" Src="~/Templates/UserControls/Images/ImagesList.ascx" %>
<%@ Register TagPrefix="uc" TagName="Paging" Src="~/Templates/UserControls/Common/Paging.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderEntityContent" runat="server">
    <h2><asp:Literal ID="literalHeading" runat="server" /></h2>
    <asp:PlaceHolder ID="placeHolderAddImage" runat="server" Visible="false">
        <ul><li id="liUploadImage" runat="server" class="tab"><asp:HyperLink ID="hyperLinkAddImage" runat="server" NavigateUrl="#" /><uc:ImageUploader ID="imageUploader" runat="server" /></li></ul>
    </asp:PlaceHolder>
    <uc:ImagesList ID="imagesList" runat="server" />
    <uc:Paging ID="paging" runat="server" />
</asp:Content>
