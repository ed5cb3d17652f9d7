<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/StandardMasterPage.master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Editorial.RssReader" %>
<%@ Register TagPrefix="uc" TagName="RssReader" Src="~/Templates/UserControls/Editorial/RssReader.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderPageContent" runat="server">
    <uc:RssReader ID="rssReader" runat="server" />
</asp:Content>
