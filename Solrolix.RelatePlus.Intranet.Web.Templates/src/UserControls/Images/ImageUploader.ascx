<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images.ImageUploader" %>
<%@ Register TagPrefix="uc" TagName="MultiUpload" Src="~/Templates/UserControls/Common/MultiUpload.ascx" %>
<%@ Register TagPrefix="uc" TagName="EditUploadedImages" Src="~/Templates/UserControls/Images/EditUploadedImages.ascx" %>
<uc:MultiUpload ID="multiUpload" runat="server" />
<uc:EditUploadedImages ID="editUploadedImages" runat="server" Visible="false" />
