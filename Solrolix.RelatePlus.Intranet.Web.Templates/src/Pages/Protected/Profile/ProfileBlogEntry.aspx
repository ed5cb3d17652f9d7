<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/ProfileMasterPage.master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Profile.ProfileBlogEntry" %>
<%@ Register TagPrefix="uc" TagName="SingleBlogEntry" Src="~/Templates/UserControls/Blogs/SingleBlogEntry.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderEntityContent" runat="server">
    <uc:SingleBlogEntry ID="singleBlogEntry" runat="server" />
</asp:Content>
