<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsfeedStatus" %>
<asp:Image ID="imageUser" runat="server" />
<asp:TextBox ID="textBoxStatus" runat="server" />
<asp:RequiredFieldValidator ID="requiredFieldValidatorStatus" runat="server" ControlToValidate="textBoxStatus" />
<asp:LinkButton ID="linkButtonShare" runat="server" OnClick="linkButtonShare_Click" />
