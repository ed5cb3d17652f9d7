/*
 * Page type for subscription update e-mails, rendered by SubscriptionUpdate.aspx, holding an
 * optional subject and body that can differ per language.
 */
using System;
using PageTypeBuilder;
using PageTypeBuilder.UiHints;
using EPiServer.Core;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using EPiServer.SpecializedProperties;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Email
{
    [PageTypeAttribute(Name = "E-mail templates - Subscription Updates", Filename = "/Templates/Emails/SubscriptionUpdate.aspx")]
    public class SubscriptionUpdatesPageType : PageTypeBase {
        
        [PageTypeProperty(Required = false, EditCaption = "Subject", UniqueValuePerLanguage = true, SortOrder = 100, Type = typeof(PropertyString))]
        public virtual string Subject { get; set; }

        /// <summary>
        /// Body sets no Type, while Subject names PropertyString explicitly.
        /// </summary>
        [PageTypeProperty(Required = false, EditCaption = "Main Body", UniqueValuePerLanguage = true, SortOrder = 160)]
        public virtual string Body { get; set; }
    }
}
