<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/StandardMasterPage.master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Events.Events" %>
<%@ Register TagPrefix="uc" TagName="FilterSelection" Src="~/Templates/UserControls/Common/FilterSelection.ascx" %>
<%@ Register TagPrefix="uc" TagName="EventForm" Src="~/Templates/UserControls/Events/EventForm.ascx" %>
<%@ Register TagPrefix="uc" TagName="EventList" Src="~/Templates/UserControls/Events/EventList.ascx" %>
<%@ Register TagPrefix="uc" TagName="Paging" Src="~/Templates/UserControls/Common/Paging.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderPageContent" runat="server">
    <uc:FilterSelection ID="filterSelection" runat="server" />
    <h1><asp:Literal ID="literalHeading" runat="server" /></h1>
    <asp:PlaceHolder ID="placeHolderAddEvent" runat="server" Visible="false">
        <ul><li id="liCreateEvent" runat="server"><asp:HyperLink ID="hyperLinkCreateEvent" runat="server" /></li></ul>
        <uc:EventForm ID="eventForm" runat="server" />
    </asp:PlaceHolder>
    <uc:EventList ID="eventList" runat="server" />
    <uc:Paging ID="paging" runat="server" />
</asp:Content>
