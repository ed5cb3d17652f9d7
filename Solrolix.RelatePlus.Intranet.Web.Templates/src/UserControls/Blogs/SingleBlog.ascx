<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Blogs.SingleBlog" %>
<%@ Register TagPrefix="uc" TagName="BlogPost" Src="~/Templates/UserControls/Blogs/BlogPost.ascx" %>
<%@ Register TagPrefix="uc" TagName="BlogEntryList" Src="~/Templates/UserControls/Blogs/BlogEntryList.ascx" %>
<%@ Register TagPrefix="uc" TagName="Paging" Src="~/Templates/UserControls/Common/Paging.ascx" %>
<asp:HyperLink ID="hyperLinkWriteBlogEntry" runat="server" Visible="false" />
<uc:BlogPost ID="blogPost" runat="server" Visible="false" />
<asp:PlaceHolder ID="placeHolderBlogEntryList" runat="server" Visible="false">
    <h2><asp:Literal ID="literalListHeader" runat="server" /></h2>
    <uc:BlogEntryList ID="blogEntryList" runat="server" />
    <uc:Paging ID="paging" runat="server" />
</asp:PlaceHolder>
<asp:PlaceHolder ID="itemPlaceHolderBlankState" runat="server" Visible="false"><p><asp:Literal ID="literalNoEntries" runat="server" /></p></asp:PlaceHolder>
