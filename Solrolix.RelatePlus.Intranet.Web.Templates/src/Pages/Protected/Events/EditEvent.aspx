<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/StandardMasterPage.master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Events.EditEvent" %>
<%@ Register TagPrefix="uc" TagName="EventForm" Src="~/Templates/UserControls/Events/EventForm.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderPageContent" runat="server">
    <h1><asp:Literal ID="literalHeader" runat="server" /></h1>
    <uc:EventForm ID="eventForm" runat="server" />
</asp:Content>
