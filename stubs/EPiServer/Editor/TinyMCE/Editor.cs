// Stand-in for the host platform: the rich-text editor control, rendered as a text area carrying its editor options.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace EPiServer.Editor.TinyMCE
{
    [ValidationProperty("Text")]
    public class Editor : WebControl, IPostBackDataHandler
    {
        private readonly Dictionary<string, object> _initOptions = new Dictionary<string, object>();

        public Editor()
            : base(HtmlTextWriterTag.Textarea)
        {
        }

        public string Text
        {
            get { return (string)ViewState["Text"] ?? string.Empty; }
            set { ViewState["Text"] = value; }
        }

        public TinyMCESettings PropertySettings { get; set; }

        /// <summary>Editor options, rendered as data-* attributes.</summary>
        public IDictionary<string, object> InitOptions
        {
            get { return _initOptions; }
        }

        /// <summary>Applies the size and toolbar rows of the settings (or their defaults).</summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            var settings = PropertySettings ?? (TinyMCESettings)new TinyMCESettings().GetDefaultValues();
            if (settings.Width > 0)
            {
                Width = Unit.Pixel(settings.Width);
            }
            if (settings.Height > 0)
            {
                Height = Unit.Pixel(settings.Height);
            }
            for (int i = 0; i < settings.ToolbarRows.Count; i++)
            {
                _initOptions["theme_advanced_buttons" + (i + 1)] = string.Join(",", settings.ToolbarRows[i].Buttons);
            }
        }

        /// <summary>
        /// The options go out only as data-* attributes and no editor script is written, so the
        /// browser shows a plain text area; the platform's editor control starts TinyMCE on it.
        /// </summary>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            foreach (var option in _initOptions.OrderBy(o => o.Key))
            {
                string value = option.Value is bool ? option.Value.ToString().ToLowerInvariant() : Convert.ToString(option.Value);
                writer.AddAttribute("data-" + option.Key.Replace('_', '-'), value);
            }
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.WriteEncodedText(Text);
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null || posted == Text)
            {
                return false;
            }
            Text = posted;
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
        }
    }
}
