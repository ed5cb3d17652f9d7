<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultItems.EventSearchResultItem" %>
<%@ Register TagPrefix="uc" TagName="DateDisplay" Src="~/Templates/UserControls/Common/DateDisplay.ascx" %>
<%@ Register TagPrefix="uc" TagName="SearchItemMetaAttributes" Src="~/Templates/UserControls/Common/SearchItemMetaAttributes.ascx" %>
<uc:DateDisplay ID="dateDisplay" runat="server" />
<asp:HyperLink ID="hyperLinkTitle" runat="server" />
<uc:SearchItemMetaAttributes ID="searchItemMetaAttributes" runat="server" />
