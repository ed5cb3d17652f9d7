<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/StandardMasterPage.master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Images.Images" %>
<%@ Register TagPrefix="uc" TagName="FilterSelection" Src="~/Templates/UserControls/Common/FilterSelection.ascx" %>
<%@ Register TagPrefix="uc" TagName="ImageUploader" Src="~/Templates/UserControls/Images/ImageUploader.ascx" %>
<%@ Register TagPrefix="uc" TagName="ImagesList" Src="~/Templates/UserControls/Images/ImagesList.ascx" %>
<%@ Register TagPrefix="uc" TagName="Paging" Src="~/Templates/UserControls/Common/Paging.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderPageContent" runat="server">
    <uc:FilterSelection ID="filterSelection" runat="server" />
    <h1><asp:Literal ID="literalHeading" runat="server" /></h1>
    <asp:PlaceHolder ID="placeHolderAddImage" runat="server" Visible="false">
        <ul><li id="liUploadImage" runat="server" class="tab"><asp:HyperLink ID="hyperLinkAddImage" runat="server" /><uc:ImageUploader ID="imageUploader" runat="server" /></li></ul>
    </asp:PlaceHolder>
    <uc:ImagesList ID="imagesList" runat="server" />
    <uc:Paging ID="paging" runat="server" />
</asp:Content>
