<%@ WebService Language="C#" Class="Solrolix.RelatePlus.Intranet.Web.Services.TagAutoCompletion" %>
