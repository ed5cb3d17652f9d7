<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Blogs.BlogPost" %>
<h2><asp:Literal ID="literalHeader" runat="server" /></h2>
<p><asp:Literal ID="literalTimeAgo" runat="server" /></p>
<div><asp:Literal ID="literalBlogContent" runat="server" /></div>
<asp:HyperLink ID="hyperLinkViewMore" runat="server" Visible="false" />
