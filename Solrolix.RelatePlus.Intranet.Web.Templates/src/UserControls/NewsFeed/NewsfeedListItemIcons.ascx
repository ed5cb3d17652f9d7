<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsfeedListItemIcons" %>
<asp:Image ID="imageClub" runat="server" />
<asp:Image ID="imageUser" runat="server" />
<asp:Image ID="imageGenericImage" runat="server" />
