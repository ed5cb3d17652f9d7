<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/ClubMasterPage.Master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs.ClubForumTopics" %>
<%@ Register TagPrefix="uc" TagName="TopicForm" Src="~/Templates/UserControls/Forum/TopicForm.ascx" %>
<%@ Register TagPrefix="uc" TagName="TopicList" Src="~/Templates/UserControls/Forum/TopicList.ascx" %>
<%@ Register TagPrefix="uc" TagName="Paging" Src="~/Templates/UserControls/Common/Paging.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderEntityContent" runat="server">
    <h2><asp:Literal ID="literalHeading" runat="server" /></h2>
    <asp:PlaceHolder ID="placeHolderCreateTopic" runat="server" Visible="false">
        <ul><li id="liCreateTopic" runat="server"><asp:HyperLink ID="hyperLinkCreateTopic" runat="server" /></li></ul>
        <uc:TopicForm ID="topicForm" runat="server" />
    </asp:PlaceHolder>
    <uc:TopicList ID="topicList" runat="server" />
    <uc:Paging ID="paging" runat="server" />
</asp:Content>
