<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Editorial.RssReader" %>
<h2><asp:Literal ID="literalHeading" runat="server" /></h2>
<p><asp:Literal ID="literalError" runat="server" /></p>
<asp:Repeater ID="repeaterItems" runat="server">
    <HeaderTemplate><ul></HeaderTemplate>
    <ItemTemplate><li><a href="<%# HttpUtility.HtmlAttributeEncode((string)Eval("Link")) %>"><%# HttpUtility.HtmlEncode(Eval("Title")) %></a></li></ItemTemplate>
    <FooterTemplate></ul></FooterTemplate>
</asp:Repeater>
