<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/ClubMasterPage.Master" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs.ClubMembers" %>
<%@ Register TagPrefix="uc" TagName="ClubAddMembers" Src="~/Templates/UserControls/Clubs/ClubAddMembers.ascx" %>
<%@ Register TagPrefix="uc" TagName="MembersList" Src="~/Templates/UserControls/Members/MembersList.ascx" %>
<%@ Register TagPrefix="uc" TagName="Paging" Src="~/Templates/UserControls/Common/Paging.ascx" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderEntityContent" runat="server">
    <h2><asp:Literal ID="literalHeading" runat="server" /></h2>
    <asp:PlaceHolder ID="placeHolderAddMemberToClub" runat="server" Visible="false">
        <uc:ClubAddMembers ID="addMembers" runat="server" />
    </asp:PlaceHolder>
    <uc:MembersList ID="membersList" runat="server" />
    <uc:Paging ID="paging" runat="server" />
</asp:Content>
