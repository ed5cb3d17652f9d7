<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/StandardMasterPage.master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Editorial.Standard" %>
<%@ Register TagPrefix="uc" TagName="LinksList" Src="~/Templates/UserControls/Editorial/LinksList.ascx" %>
<%@ Register TagPrefix="uc" TagName="CommentList" Src="~/Templates/UserControls/Common/CommentList.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderPageContent" runat="server">
    <h1><asp:Literal ID="literalHeading" runat="server" /></h1>
    <p><asp:Literal ID="datePublished" runat="server" /></p>
    <strong><asp:Literal ID="literalMainIntro" runat="server" /></strong>
    <asp:Literal ID="literalMainBody" runat="server" />
    <uc:LinksList ID="linksList" runat="server" />
    <uc:CommentList ID="commentList" runat="server" />
</asp:Content>
