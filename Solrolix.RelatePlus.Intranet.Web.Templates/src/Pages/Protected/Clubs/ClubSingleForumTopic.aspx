<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/ClubMasterPage.Master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs.ClubSingleForumTopic" %>
<%@ Register TagPrefix="uc" TagName="SingleTopic" Src="~/Templates/UserControls/Forum/SingleTopic.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderEntityContent" runat="server">
    <uc:SingleTopic ID="singleTopic" runat="server" />
</asp:Content>
