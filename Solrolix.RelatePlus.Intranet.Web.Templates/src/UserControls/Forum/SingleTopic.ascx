<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum.SingleTopic" %>
<%@ Register TagPrefix="uc" TagName="TopicItem" Src="~/Templates/UserControls/Forum/TopicItem.ascx" %>
<%@ Register TagPrefix="uc" TagName="ReplyItem" Src="~/Templates/UserControls/Forum/ReplyItem.ascx" %>
<%@ Register TagPrefix="uc" TagName="ReplyForm" Src="~/Templates/UserControls/Forum/ReplyForm.ascx" %>
<%@ Register TagPrefix="uc" TagName="Paging" Src="~/Templates/UserControls/Common/Paging.ascx" %>
<h1><asp:Literal ID="literalHeader" runat="server" /></h1>
<asp:PlaceHolder ID="placeHolderEdit" runat="server" Visible="false"><asp:HyperLink ID="hyperLinkEdit" runat="server" /></asp:PlaceHolder>
<uc:TopicItem ID="topicItem" runat="server" Visible="false" />
<asp:ListView ID="listViewTopicReplies" runat="server" OnItemDataBound="listViewTopicReplies_ItemDataBound">
    <LayoutTemplate><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></LayoutTemplate>
    <ItemTemplate><div><uc:ReplyItem ID="replyItem" runat="server" /></div></ItemTemplate>
</asp:ListView>
<uc:Paging ID="paging" runat="server" />
<uc:ReplyForm ID="replyForm" runat="server" />
