<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Blogs.SingleBlogEntry" %>
<%@ Register TagPrefix="uc" TagName="BlogPost" Src="~/Templates/UserControls/Blogs/BlogPost.ascx" %>
<%@ Register TagPrefix="uc" TagName="BlogEntryList" Src="~/Templates/UserControls/Blogs/BlogEntryList.ascx" %>
<%@ Register TagPrefix="uc" TagName="CommentList" Src="~/Templates/UserControls/Common/CommentList.ascx" %>
<%@ Register TagPrefix="uc" TagName="Paging" Src="~/Templates/UserControls/Common/Paging.ascx" %>
<asp:HyperLink ID="hyperLinkEditBlogEntry" runat="server" Visible="false" />
<asp:HyperLink ID="hyperLinkWriteBlogEntry" runat="server" Visible="false" />
<uc:BlogPost ID="blogPost" runat="server" />
<uc:CommentList ID="commentList" runat="server" />
<uc:BlogEntryList ID="blogEntryList" runat="server" />
<uc:Paging ID="paging" runat="server" />
