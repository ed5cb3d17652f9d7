<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/StandardMasterPage.master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Forum.SingleTopic" %>
<%@ Register TagPrefix="uc" TagName="FilterSelection" Src="~/Templates/UserControls/Common/FilterSelection.ascx" %>
<%@ Register TagPrefix="uc" TagName="SingleTopic" Src="~/Templates/UserControls/Forum/SingleTopic.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderPageContent" runat="server">
    <uc:FilterSelection ID="filterSelection" runat="server" />
    <uc:SingleTopic ID="singleTopic" runat="server" />
</asp:Content>
