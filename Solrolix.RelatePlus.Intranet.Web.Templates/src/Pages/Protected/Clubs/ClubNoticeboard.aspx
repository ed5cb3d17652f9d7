<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/ClubMasterPage.Master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs.ClubNoticeboard" %>
<%@ Register TagPrefix="uc" TagName="SingleBlog" Src="~/Templates/UserControls/Blogs/SingleBlog.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderEntityContent" runat="server">
    <uc:SingleBlog ID="singleBlog" runat="server" />
</asp:Content>
