<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images.SingleImage" %>
<h1><asp:Literal ID="literalHeading" runat="server" /></h1>
<asp:PlaceHolder ID="placeHolderEditImage" runat="server" Visible="false"><asp:HyperLink ID="hyperLinkEdit" runat="server" /></asp:PlaceHolder>
<p><asp:Image ID="imageImage" runat="server" /></p>
<p><asp:Literal ID="literalImageName" runat="server" /></p>
<asp:HyperLink ID="hyperLinkDownloadFullSize" runat="server" />
<asp:PlaceHolder ID="placeHolderNotImplemented" runat="server" Visible="false">
    <asp:HyperLink ID="hyperLinkPrevImage" runat="server" />
    <asp:HyperLink ID="hyperLinkNextImage" runat="server" />
</asp:PlaceHolder>
