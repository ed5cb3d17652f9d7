// Stand-in for the host platform: the smallest edit mode (edit one page, create a child page, edit a property settings type).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using EPiServer.Core;
using EPiServer.Core.PropertySettings;
using EPiServer.DataAbstraction;
using EPiServer.DataAccess;
using EPiServer.Security;
using EPiServer.Web.PropertyControls;

namespace EPiServer.UI.Edit
{
    /// <summary>
    /// ?id=N: one edit control per value of page N (the property's own control, else a text box), saved with Save.
    /// ?parent=N: a name and a page type; Save creates the child page and opens it for editing.
    /// ?settings=type: the admin control of a property settings type, saved as that type's default settings.
    /// </summary>
    public class EditPage : Page
    {
        private readonly HtmlForm _form = new HtmlForm { ID = "form" };
        private readonly List<PropertyDataControl> _controls = new List<PropertyDataControl>();
        private PageData _page;
        private TextBox _name;
        private DropDownList _pageTypes;
        private PropertySettingsControlBase _settingsUI;
        private IPropertySettings _settings;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Controls.Add(_form);
            string settingsType = Request.QueryString["settings"];
            if (settingsType != null)
            {
                InitSettings(Type.GetType(settingsType, true));
            }
            else if (Request.QueryString["parent"] != null)
            {
                InitCreate(Load(Request.QueryString["parent"], AccessLevel.Create));
            }
            else
            {
                InitEdit(Load(Request.QueryString["id"], AccessLevel.Edit));
            }
            var save = new Button { ID = "save", Text = "Save" };
            save.Click += Save;
            _form.Controls.Add(save);
        }

        private PageData Load(string id, AccessLevel access)
        {
            int pageId;
            var page = int.TryParse(id, out pageId) ? DataFactory.Instance.GetPage(new PageReference(pageId)) : null;
            if (page == null || !page.QueryDistinctAccess(access))
            {
                FormsAuthentication.RedirectToLoginPage();
                Response.End();
            }
            return page;
        }

        private void InitEdit(PageData page)
        {
            _page = page.CreateWritableClone();
            foreach (PropertyData property in _page.Property)
            {
                if (property.GetType() == typeof(PropertyData) && !(property.Value == null || property.Value is IConvertible || property.Value is PageReference))
                {
                    continue;
                }
                var control = property.CreatePropertyControl() as PropertyDataControl ?? new PropertyStringControl();
                control.ID = property.Name;
                control.PropertyData = property;
                control.CurrentPage = _page;
                Add(new Label { Text = property.Name });
                Add(control);
                var settings = (PropertySettingsAttribute)Attribute.GetCustomAttribute(property.GetType(), typeof(PropertySettingsAttribute));
                if (settings != null)
                {
                    Add(new HyperLink { Text = "Settings", NavigateUrl = "?settings=" + Server.UrlEncode(settings.SettingsType.AssemblyQualifiedName) });
                }
                Add(new LiteralControl("<br />"));
                _controls.Add(control);
            }
        }

        private void InitCreate(PageData parent)
        {
            _page = parent;
            _name = new TextBox { ID = "name" };
            _pageTypes = new DropDownList { ID = "pageType" };
            _pageTypes.Items.AddRange(PageTypeInfo.List().Select(t => new ListItem(t.Name, t.ID.ToString())).ToArray());
            Add(_name);
            Add(_pageTypes);
        }

        private void InitSettings(Type settingsType)
        {
            if (!DataFactory.Instance.GetPage(PageReference.StartPage).QueryDistinctAccess(AccessLevel.Administer))
            {
                FormsAuthentication.RedirectToLoginPage();
                Response.End();
            }
            var ui = (PropertySettingsUIAttribute)Attribute.GetCustomAttribute(settingsType, typeof(PropertySettingsUIAttribute));
            _settingsUI = (PropertySettingsControlBase)Activator.CreateInstance(ui.AdminControl);
            _settingsUI.ID = "settings";
            Add(_settingsUI);
            _settings = new PropertySettingsRepository().GetDefault(settingsType);
            _settingsUI.LoadSettingsUI(_settings);
        }

        private void Add(Control control)
        {
            _form.Controls.Add(control);
        }

        private void Save(object sender, EventArgs e)
        {
            if (_settingsUI != null)
            {
                _settingsUI.UpdateSettings(_settings);
                new PropertySettingsRepository().SaveGlobal(new PropertySettingsWrapper("Default", null, true, true, _settings));
                return;
            }
            if (_pageTypes != null)
            {
                var child = DataFactory.Instance.GetDefaultPageData(_page.PageLink, int.Parse(_pageTypes.SelectedValue));
                child.PageName = _name.Text;
                Response.Redirect("EditPage.aspx?id=" + DataFactory.Instance.Save(child, SaveAction.Publish, AccessLevel.Create).ID);
            }
            _controls.ForEach(c => c.ApplyEditChanges());
            DataFactory.Instance.Save(_page, SaveAction.Publish, AccessLevel.Edit);
        }
    }
}
