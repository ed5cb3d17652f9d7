<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/ProfileMasterPage.master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Profile.ProfileBlog" %>
<%@ Register TagPrefix="uc" TagName="SingleBlog" Src="~/Templates/UserControls/Blogs/SingleBlog.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderEntityContent" runat="server">
    <uc:SingleBlog ID="singleBlog" runat="server" />
</asp:Content>
