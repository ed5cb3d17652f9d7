<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Events.SingleEvent" %>
<%@ Register TagPrefix="uc" TagName="AttributeList" Src="~/Templates/UserControls/Common/AttributeList.ascx" %>
<h1><asp:Literal ID="literalHeader" runat="server" /></h1>
<p><asp:Literal ID="literalDateAgo" runat="server" /> <asp:Literal ID="literalBy" runat="server" /> <asp:HyperLink ID="hyperLinkEventCreator" runat="server" /></p>
<asp:PlaceHolder ID="placeHolderEdit" runat="server" Visible="false"><asp:HyperLink ID="hyperLinkEdit" runat="server" /></asp:PlaceHolder>
<div><asp:Literal ID="literalBody" runat="server" /></div>
<uc:AttributeList ID="attributeList" runat="server" />
