<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/ClubMasterPage.Master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs.ClubSingleImage" %>
<%@ Register TagPrefix="uc" TagName="SingleImage" Src="~/Templates/UserControls/Images/SingleImage.ascx" %>
<%@ Register TagPrefix="uc" TagName="CommentList" Src="~/Templates/UserControls/Common/CommentList.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderEntityContent" runat="server">
    <uc:SingleImage ID="singleImage" runat="server" />
    <uc:CommentList ID="commentList" runat="server" />
</asp:Content>
