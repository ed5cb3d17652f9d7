<%@ Page Language="C#" MasterPageFile="~/Templates/MasterPages/NoMenuMaster.Master" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolderPageContent" runat="server">
    <asp:Login ID="login" runat="server" />
</asp:Content>
