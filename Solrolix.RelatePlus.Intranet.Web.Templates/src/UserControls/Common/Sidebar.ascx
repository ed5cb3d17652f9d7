<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.Sidebar" %>
<%@ Register TagPrefix="uc" TagName="Bookmarks" Src="~/Templates/UserControls/Common/Bookmarks.ascx" %>
<%@ Register TagPrefix="uc" TagName="ExternalLinks" Src="~/Templates/UserControls/Common/ExternalLinks.ascx" %>
<div id="sidebar">
    <uc:Bookmarks ID="bookmarks" runat="server" />
    <uc:ExternalLinks ID="externalLinks" runat="server" />
</div>
