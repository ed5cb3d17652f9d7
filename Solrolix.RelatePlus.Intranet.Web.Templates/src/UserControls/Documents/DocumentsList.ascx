<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents.DocumentsList" %>
<%@ Register TagPrefix="uc" TagName="DocumentUpload" Src="~/Templates/UserControls/Documents/DocumentUpload.ascx" %>
<%@ Register TagPrefix="uc" TagName="DocumentUploadNewVersion" Src="~/Templates/UserControls/Documents/DocumentUploadNewVersion.ascx" %>
<%@ Register TagPrefix="uc" TagName="DocumentCategorize" Src="~/Templates/UserControls/Documents/DocumentCategorize.ascx" %>
<%@ Register TagPrefix="uc" TagName="DocumentRename" Src="~/Templates/UserControls/Documents/DocumentRename.ascx" %>
<%@ Register TagPrefix="uc" TagName="DocumentVersions" Src="~/Templates/UserControls/Documents/DocumentVersions.ascx" %>
<h2><asp:Literal ID="literalHeading" runat="server" /></h2>
<script type="text/javascript">
    // Opens the toolbar tab's URL (the li's rel, whose {tab} and {selected} parameters are set) for the first ticked document.
    function openDocumentsTab(link, tab) {
        var rel = link.parentNode.getAttribute('rel'), box = document.querySelector('input[type=checkbox]:checked');
        if (rel) {
            var url = new URL(rel, location.href), values = { '{tab}': tab, '{selected}': box ? box.nextElementSibling.value : '' };
            Array.from(url.searchParams).forEach(function (pair) { if (pair[1] in values) url.searchParams.set(pair[0], values[pair[1]]); });
            location = url;
        }
        return false;
    }
</script>
<ul>
    <li id="liUploadFileButton" runat="server"><asp:HyperLink ID="hyperLinkUploadFile" runat="server" onclick="return openDocumentsTab(this, 'upload-file')" /></li>
    <li id="liNewVersionButton" runat="server"><asp:HyperLink ID="hyperLinkNewVersion" runat="server" /></li>
    <li id="liVersionsButton" runat="server"><asp:HyperLink ID="hyperLinkVersions" runat="server" onclick="return openDocumentsTab(this, 'versions')" /></li>
    <li id="liCategorizeButton" runat="server"><asp:HyperLink ID="hyperLinkCategorize" runat="server" /></li>
    <li id="liRenameButton" runat="server"><asp:HyperLink ID="hyperLinkRename" runat="server" /></li>
    <li id="liDeleteButton" runat="server"><asp:LinkButton ID="linkButtonDeleteDocuments" runat="server" CausesValidation="false" OnClick="linkButtonDeleteDocuments_Click" /></li>
</ul>
<uc:DocumentUpload ID="documentUpload" runat="server" />
<uc:DocumentUploadNewVersion ID="documentUploadNewVersion" runat="server" />
<uc:DocumentCategorize ID="documentCategorize" runat="server" />
<uc:DocumentRename ID="documentRename" runat="server" />
<uc:DocumentVersions ID="documentVersions" runat="server" />
<asp:ListView ID="listViewDocuments" runat="server" OnItemDataBound="listViewDocuments_ItemDataBound" OnLayoutCreated="listViewDocuments_LayoutCreated" OnItemCreated="listViewDocuments_ItemCreated">
    <LayoutTemplate>
        <table>
            <tr><th></th><th><asp:Literal ID="literalHeaderDocumentName" runat="server" /></th><th><asp:Literal ID="literalHeaderAuthor" runat="server" /></th><th><asp:Literal ID="literalHeaderLastUpdated" runat="server" /></th></tr>
            <asp:PlaceHolder ID="itemPlaceholder" runat="server" />
        </table>
    </LayoutTemplate>
    <ItemTemplate>
        <tr>
            <td><input type="checkbox" id="checkBox" runat="server" /><input type="hidden" id="hiddenFieldFilename" runat="server" /><input type="hidden" id="hiddenFieldDocumentTitle" runat="server" /></td>
            <td><asp:HyperLink ID="hyperlinkFile" runat="server" /></td>
            <td><asp:HyperLink ID="hyperlinkAuthor" runat="server" /><asp:Literal ID="literalAuthor" runat="server" /></td>
            <td><asp:Literal ID="literalLastUpdated" runat="server" /></td>
        </tr>
    </ItemTemplate>
    <EmptyDataTemplate><asp:Literal ID="literalNoDocumentsMessage" runat="server" /></EmptyDataTemplate>
</asp:ListView>
