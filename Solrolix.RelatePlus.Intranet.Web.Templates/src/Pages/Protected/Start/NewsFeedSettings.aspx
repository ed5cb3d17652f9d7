<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/StartMaster.Master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Start.NewsFeedSettings" %>
<%@ Register TagPrefix="uc" TagName="NewsFeedFilterSelection" Src="~/Templates/UserControls/NewsFeed/NewsFeedFilterSelection.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderPageContent" runat="server">
    <uc:NewsFeedFilterSelection ID="newsFeedFilterSelection" runat="server" />
    <h1><asp:Literal ID="literalHeading" runat="server" /></h1>
    <asp:Label ID="labelCategories" runat="server" AssociatedControlID="dropDownCategories" />
    <asp:ListBox ID="dropDownCategories" runat="server" SelectionMode="Multiple" />
    <asp:Label ID="labelClubs" runat="server" AssociatedControlID="dropDownClubs" />
    <asp:ListBox ID="dropDownClubs" runat="server" SelectionMode="Multiple" />
    <asp:Label ID="labelMemberCategoies" runat="server" AssociatedControlID="dropDownMemberCategories" />
    <asp:ListBox ID="dropDownMemberCategories" runat="server" SelectionMode="Multiple" />
    <label for="selectBlogs"><asp:Literal ID="literalBlogs" runat="server" /></label>
    <select id="selectBlogs" name="selectBlogs" multiple="multiple"></select>
    <asp:LinkButton ID="linkButtonSubmit" runat="server" OnClick="linkButtonSubmit_Click" />
</asp:Content>
