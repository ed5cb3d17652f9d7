<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/FormMasterPage.master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Forum.EditTopic" %>
<%@ Register TagPrefix="uc" TagName="TopicForm" Src="~/Templates/UserControls/Forum/TopicForm.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderContent" runat="server">
    <h1><asp:Literal ID="literalHeader" runat="server" /></h1>
    <uc:TopicForm ID="topicForm" runat="server" />
</asp:Content>
