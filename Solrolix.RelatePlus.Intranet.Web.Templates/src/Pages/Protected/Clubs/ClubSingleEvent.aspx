<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/ClubMasterPage.Master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs.ClubSingleEvent" %>
<%@ Register TagPrefix="uc" TagName="SingleEvent" Src="~/Templates/UserControls/Events/SingleEvent.ascx" %>
<%@ Register TagPrefix="uc" TagName="CommentList" Src="~/Templates/UserControls/Common/CommentList.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderEntityContent" runat="server">
    <uc:SingleEvent ID="singleEvent" runat="server" />
    <uc:CommentList ID="commentList" runat="server" />
</asp:Content>
