<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/StandardMasterPage.master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Editorial.IFrame" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderPageContent" runat="server">
    <iframe id="iframe" runat="server" src="about:blank" height="500" width="100%"></iframe>
</asp:Content>
