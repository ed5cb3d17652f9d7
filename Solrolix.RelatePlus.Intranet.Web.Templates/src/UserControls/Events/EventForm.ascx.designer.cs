namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Events
{
    public partial class EventForm
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl articleForm;
        protected global::System.Web.UI.WebControls.Label labelTitle;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator requiredFieldValidatorHeader;
        protected global::System.Web.UI.WebControls.TextBox textBoxTitle;
        protected global::System.Web.UI.WebControls.Label labelPlace;
        protected global::System.Web.UI.WebControls.TextBox textBoxPlace;
        protected global::System.Web.UI.WebControls.Label labelScheduling;
        protected global::System.Web.UI.WebControls.CustomValidator customValidatorStartDate;
        protected global::System.Web.UI.WebControls.Label labelStartDate;
        protected global::System.Web.UI.WebControls.TextBox textBoxStartDate;
        protected global::System.Web.UI.WebControls.LinkButton linkButtonCalendarStart;
        protected global::System.Web.UI.WebControls.TextBox textBoxStartTime;
        protected global::System.Web.UI.WebControls.CheckBox checkBoxAllDay;
        protected global::System.Web.UI.WebControls.Label labelEndDate;
        protected global::System.Web.UI.WebControls.TextBox textBoxEndDate;
        protected global::System.Web.UI.WebControls.LinkButton linkButtonCalendarEnd;
        protected global::System.Web.UI.WebControls.TextBox textBoxEndTime;
        protected global::System.Web.UI.WebControls.CustomValidator customValidatorEndDate;
        protected global::System.Web.UI.WebControls.Label labelOrganizer;
        protected global::System.Web.UI.WebControls.TextBox textBoxOrganizer;
        protected global::System.Web.UI.WebControls.Label labelBody;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.WebControls.RelatePlusEditor editorBody;
        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderCategories;
        protected global::System.Web.UI.WebControls.Label labelCategories;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.CategorySelection categorySelection;
        protected global::System.Web.UI.WebControls.LinkButton linkButtonRemove;
        protected global::System.Web.UI.WebControls.LinkButton linkButtonSave;
    }
}
