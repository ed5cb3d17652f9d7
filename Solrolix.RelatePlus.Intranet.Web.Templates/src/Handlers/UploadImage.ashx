<%@ WebHandler Language="C#" Class="Solrolix.RelatePlus.Intranet.Web.Templates.Handlers.UploadImage" %>
