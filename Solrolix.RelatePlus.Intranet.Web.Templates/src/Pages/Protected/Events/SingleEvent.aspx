<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/StandardMasterPage.master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Events.SingleEvent" %>
<%@ Register TagPrefix="uc" TagName="FilterSelection" Src="~/Templates/UserControls/Common/FilterSelection.ascx" %>
<%@ Register TagPrefix="uc" TagName="SingleEvent" Src="~/Templates/UserControls/Events/SingleEvent.ascx" %>
<%@ Register TagPrefix="uc" TagName="CommentList" Src="~/Templates/UserControls/Common/CommentList.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderPageContent" runat="server">
    <uc:FilterSelection ID="filterSelection" runat="server" />
    <uc:SingleEvent ID="singleEvent" runat="server" />
    <uc:CommentList ID="commentList" runat="server" />
</asp:Content>
