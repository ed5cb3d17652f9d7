<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum.TopicForm" %>
<%@ Register TagPrefix="uc" TagName="CategorySelection" Src="~/Templates/UserControls/Common/CategorySelection.ascx" %>
<%@ Register TagPrefix="rp" Namespace="Solrolix.RelatePlus.Intranet.Web.Templates.WebControls" Assembly="Solrolix.RelatePlus.Intranet.Web.Templates" %>
<div id="articleForm" runat="server">
    <asp:Label ID="labelHeader" runat="server" AssociatedControlID="textBoxHeader" />
    <asp:TextBox ID="textBoxHeader" runat="server" />
    <asp:RequiredFieldValidator ID="requiredFieldValidatorHeader" runat="server" ControlToValidate="textBoxHeader" ValidationGroup="topic" />
    <asp:Label ID="labelBody" runat="server" AssociatedControlID="editorBody" />
    <rp:RelatePlusEditor ID="editorBody" runat="server" />
    <asp:RequiredFieldValidator ID="requiredFieldValidatorBody" runat="server" ControlToValidate="editorBody" ValidationGroup="topic" />
    <asp:PlaceHolder ID="placeHolderCategory" runat="server" Visible="false">
        <asp:Label ID="labelCategorySelection" runat="server" />
        <uc:CategorySelection ID="categorySelection" runat="server" />
    </asp:PlaceHolder>
    <asp:CheckBox ID="checkBoxPoll" runat="server" /><asp:Label ID="labelActivatePoll" runat="server" AssociatedControlID="checkBoxPoll" />
    <asp:Label ID="labelPollQuestion" runat="server" AssociatedControlID="textBoxPollQuestion" />
    <asp:TextBox ID="textBoxPollQuestion" runat="server" />
    <asp:Label ID="labelPollAnswers" runat="server" />
    <input name="htmlTextBoxAnswer" /> <input name="htmlTextBoxAnswer" /> <input name="htmlTextBoxAnswer" />
    <asp:CustomValidator ID="customValidatorPoll" runat="server" OnServerValidate="customValidatorPoll_ServerValidate" ValidationGroup="topic" />
    <asp:LinkButton ID="linkButtonPostTopic" runat="server" OnClick="linkButtonPostTopic_Click" ValidationGroup="topic" />
</div>
