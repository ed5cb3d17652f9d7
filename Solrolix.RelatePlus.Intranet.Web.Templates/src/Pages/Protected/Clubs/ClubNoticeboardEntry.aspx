<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/ClubMasterPage.Master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs.ClubNoticeboardEntry" %>
<%@ Register TagPrefix="uc" TagName="SingleBlogEntry" Src="~/Templates/UserControls/Blogs/SingleBlogEntry.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderEntityContent" runat="server">
    <uc:SingleBlogEntry ID="singleBlogEntry" runat="server" />
</asp:Content>
