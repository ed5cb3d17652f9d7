<%@ Page Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Emails.SubscriptionUpdate" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
    <asp:PlaceHolder ID="placeHolderNewsFeedStory" runat="server" />
    <p><asp:HyperLink ID="hyperLinkEmailSettings" runat="server" /></p>
</body>
</html>
