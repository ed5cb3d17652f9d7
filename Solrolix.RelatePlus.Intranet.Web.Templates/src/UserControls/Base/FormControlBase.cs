/*
 * Shared base for form user controls, holding the entity to edit, its parent, a preselected
 * category and whether categorization is allowed, which pages such as the club and topic pages set
 * before binding.
 */
using System.Web.UI.HtmlControls;
using Solrolix.RelatePlus.Intranet.Framework.Globalization;
using EPiServer.Common.Categories;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base
{
    public abstract class FormControlBase<TEntity, TParent, TGlob> : RelatePlusUserControlBase<TGlob>
        where TGlob : class, IGlobalizationSection, new()
    {

        public bool AllowCategorization { get; set; }
        public TEntity EntityToEdit { get; set; }
        public ICategory SelectedCategory { get; set; }
        public TParent ParentEntity { get; set; }

        /// <summary>
        /// Looks for a child HTML element with ID articleForm and appends " invalid" to its class;
        /// if there is no such element, nothing happens.
        /// </summary>
        protected virtual void MarkAsInvalid()
        {
            var htmlControl = FindControl("articleForm") as HtmlControl;
            if (htmlControl == null)
            {
                return;
            }

            htmlControl.Attributes["class"] += " invalid";
        }
    }
}
