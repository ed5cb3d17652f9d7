<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/ProfileMasterPage.master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Profile.Profile" %>
<%@ Register TagPrefix="uc" TagName="StatusField" Src="~/Templates/UserControls/Profile/StatusField.ascx" %>
<%@ Register TagPrefix="uc" TagName="AttributeList" Src="~/Templates/UserControls/Common/AttributeList.ascx" %>
<%@ Register TagPrefix="uc" TagName="NewsFeedList" Src="~/Templates/UserControls/NewsFeed/NewsFeedList.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderEntityContent" runat="server">
    <uc:StatusField ID="statusField" runat="server" />
    <uc:AttributeList ID="attributeList" runat="server" />
    <uc:NewsFeedList ID="newsFeedList" runat="server" />
</asp:Content>
