<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.CategorySelection" %>
<asp:CheckBoxList ID="checkBoxListCategories" runat="server" />
