<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/StandardMasterPage.master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Images.EditImage" %>
<%@ Register TagPrefix="uc" TagName="ImageForm" Src="~/Templates/UserControls/Images/ImageForm.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderPageContent" runat="server">
    <h1><asp:Literal ID="literalDescribeImages" runat="server" /></h1>
    <uc:ImageForm ID="imageForm" runat="server" />
</asp:Content>
