<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultItems.UserSearchResultItem" %>
<%@ Register TagPrefix="uc" TagName="SearchItemMetaAttributes" Src="~/Templates/UserControls/Common/SearchItemMetaAttributes.ascx" %>
<asp:HyperLink ID="hyperLinkImageThumbnail" runat="server" />
<asp:HyperLink ID="hyperLinkTitle" runat="server" />
<uc:SearchItemMetaAttributes ID="searchItemMetaAttributes" runat="server" />
