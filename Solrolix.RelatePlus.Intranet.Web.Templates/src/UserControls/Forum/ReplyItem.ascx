<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum.ReplyItem" %>
<asp:Image ID="imageAuthor" runat="server" />
<asp:HyperLink ID="hyperLinkAuthor" runat="server" />
<asp:Literal ID="literalDateAgo" runat="server" />
<div><asp:Literal ID="literalTopicBody" runat="server" /></div>
<asp:PlaceHolder ID="placeHolderReply" runat="server" Visible="false"><asp:HyperLink ID="hyperLinkReply" runat="server" href="#forum-reply" /> <asp:HyperLink ID="hyperLinkQuote" runat="server" /></asp:PlaceHolder>
<asp:PlaceHolder ID="placeHolderRemove" runat="server" Visible="false"><asp:LinkButton ID="linkButtonRemoveReply" runat="server" OnClick="linkButtonRemoveReply_Click" /></asp:PlaceHolder>
