<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum.TopicItem" %>
<%@ Register TagPrefix="uc" TagName="Poll" Src="~/Templates/UserControls/Common/Poll.ascx" %>
<asp:Image ID="imageAuthor" runat="server" />
<asp:HyperLink ID="hyperLinkAuthor" runat="server" />
<asp:Literal ID="literalDateAgo" runat="server" />
<div><asp:Literal ID="literalTopicBody" runat="server" /></div>
<uc:Poll ID="poll" runat="server" Visible="false" />
<asp:PlaceHolder ID="placeHolderEdit" runat="server" Visible="false"><asp:HyperLink ID="hyperLinkEdit" runat="server" /></asp:PlaceHolder>
<asp:PlaceHolder ID="placeHolderReply" runat="server" Visible="false"><asp:HyperLink ID="hyperLinkReply" runat="server" href="#forum-reply" /> <asp:HyperLink ID="hyperLinkQuote" runat="server" /></asp:PlaceHolder>
<asp:PlaceHolder ID="placeHolderRemove" runat="server" Visible="false"><asp:LinkButton ID="linkButtonRemove" runat="server" OnClick="linkButtonRemove_Click" /></asp:PlaceHolder>
