<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/StartMaster.Master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Start.Start" %>
<%@ Register TagPrefix="uc" TagName="NewsfeedStatus" Src="~/Templates/UserControls/NewsFeed/NewsfeedStatus.ascx" %>
<%@ Register TagPrefix="uc" TagName="NewsFeedFilterSelection" Src="~/Templates/UserControls/NewsFeed/NewsFeedFilterSelection.ascx" %>
<%@ Register TagPrefix="uc" TagName="NewsFeedList" Src="~/Templates/UserControls/NewsFeed/NewsFeedList.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderPageContent" runat="server">
    <uc:NewsFeedFilterSelection ID="newsFeedFilterSelection" runat="server" />
    <uc:NewsfeedStatus ID="newsfeedStatus" runat="server" />
    <uc:NewsFeedList ID="newsFeedList" runat="server" />
</asp:Content>
