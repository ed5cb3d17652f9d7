<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.MultiUpload" %>
<p><%= GetFileExtensionText() %> (<%= GetValidFileExtensions() %>): <input type="file" id="multiUploadFiles" multiple="multiple" /></p>
<ul id="multiUploadQueue"></ul>
<asp:HyperLink ID="hyperLinkClearQueue" runat="server" onclick="document.getElementById('multiUploadQueue').innerHTML = ''; return false;" />
<asp:HyperLink ID="hyperLinkStep2" runat="server" />
<script type="text/javascript">
    // Posts the chosen files one by one to the upload handler and lists each file with the answer.
    function fnInitMultiUploader() {
        var input = document.getElementById('multiUploadFiles');
        input.onchange = function () {
            var files = Array.prototype.slice.call(input.files);
            input.value = '';
            (function next() {
                var file = files.shift();
                if (!file) return;
                var item = document.createElement('li');
                item.appendChild(document.createTextNode(file.name + ': '));
                document.getElementById('multiUploadQueue').appendChild(item);
                if (file.size > <%= GetSizeLimit() %>) { item.appendChild(document.createTextNode('too large')); next(); return; }
                var data = new FormData();
                data.append('userSessionString', '<%= GetAuthenticationSession() %>');
                data.append('Filedata', file);
                var request = new XMLHttpRequest();
                request.open('POST', '<%= ResolveUrl("~/Templates/Handlers/UploadImage.ashx") %>');
                request.onloadend = function () {
                    item.appendChild(document.createTextNode(request.status == 200 ? request.responseText : 'failed'));
                    next();
                };
                request.send(data);
            })();
        };
    }
</script>
