<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/StandardMasterPage.master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Images.SingleImage" %>
<%@ Register TagPrefix="uc" TagName="FilterSelection" Src="~/Templates/UserControls/Common/FilterSelection.ascx" %>
<%@ Register TagPrefix="uc" TagName="SingleImage" Src="~/Templates/UserControls/Images/SingleImage.ascx" %>
<%@ Register TagPrefix="uc" TagName="CommentList" Src="~/Templates/UserControls/Common/CommentList.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderPageContent" runat="server">
    <uc:FilterSelection ID="filterSelection" runat="server" />
    <uc:SingleImage ID="singleImage" runat="server" />
    <uc:CommentList ID="commentList" runat="server" />
</asp:Content>
