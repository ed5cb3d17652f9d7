<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/StandardMasterPage.master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.SystemPages.SettingsPage" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderPageContent" runat="server">
    <asp:Literal ID="literalSettings" runat="server" />
</asp:Content>
