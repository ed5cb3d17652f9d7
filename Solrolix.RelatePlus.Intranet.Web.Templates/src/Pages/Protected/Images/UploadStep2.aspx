<%@ Page Language="C#" %>
<%@ Import Namespace="Solrolix.RelatePlus.Intranet.Framework.Settings" %>
<%@ Import Namespace="Solrolix.RelatePlus.Intranet.Utilities.Urls" %>
<%-- Upload step 2 is done on the Images page: this template leads there. --%>
<% Response.Redirect(SettingsProviderFactory.GetSettingsProvider().GetSettings().ImagesPage.GetUrl() + "&step=2&expand=1"); %>
