<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/NoMenuMaster.Master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Error" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderPageContent" runat="server">
    <h1><asp:Literal ID="literalErrorHeading" runat="server" /></h1>
    <p><asp:Literal ID="literalErrorText" runat="server" /></p>
</asp:Content>
