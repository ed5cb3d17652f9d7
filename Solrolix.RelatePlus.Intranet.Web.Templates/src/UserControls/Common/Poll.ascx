<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.Poll" %>
<h3><asp:Literal ID="literalPollQuestion" runat="server" /></h3>
<asp:MultiView ID="multiViewPollResult" runat="server">
    <asp:View ID="viewVoted" runat="server">
        <asp:Repeater ID="repeaterVotedChoices" runat="server" OnItemDataBound="repeaterVotedChoices_ItemDataBound">
            <ItemTemplate><div><asp:Literal ID="literalChoice" runat="server" /><div id="divPollBar" runat="server"></div></div></ItemTemplate>
        </asp:Repeater>
    </asp:View>
    <asp:View ID="viewNotVoted" runat="server">
        <asp:RadioButtonList ID="radioButtonListChoices" runat="server" />
        <asp:RequiredFieldValidator ID="requiredFieldValidator" runat="server" ControlToValidate="radioButtonListChoices" ValidationGroup="poll" Text="Choose an answer." />
        <asp:LinkButton ID="linkButtonVote" runat="server" OnClick="linkButtonVote_Click" ValidationGroup="poll" />
    </asp:View>
</asp:MultiView>
