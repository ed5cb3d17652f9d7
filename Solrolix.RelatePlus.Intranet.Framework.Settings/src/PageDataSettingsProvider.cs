/*
 * Reads and saves site settings kept as a page. GetSettings follows the start page's SettingsPage
 * property to a page that must implement ISettings. It returns null when there is no start page,
 * no link, or a linked page of another type, and otherwise the page or a writable clone.
 * StoreSettings casts the object back to PageData and saves it.
 */
using EPiServer;
using EPiServer.Core;
using EPiServer.DataAbstraction;
using EPiServer.DataAccess;
using EPiServer.Security;

namespace Solrolix.RelatePlus.Intranet.Framework.Settings
{
    public class PageDataSettingsProvider : ISettingsProvider
    {
        #region ISettingsProvider Members

        public virtual ISettings GetSettings(bool writable = false)
        {
            ISettings settings = null;

            if (PageReference.IsNullOrEmpty(PageReference.StartPage))
            {
                // DB is not yet created, not possible to read the settings
                return null;
            }

            var startPage = DataFactory.Instance.GetPage(PageReference.StartPage);

            var reference = startPage["SettingsPage"] as PageReference;
            if (reference != null && !Equals(reference, PageReference.EmptyReference))
            {
                settings = DataFactory.Instance.GetPage(reference) as ISettings;
            }

            if (settings == null)
            {
                // No settings found, do not attempt to create clone
                return null;
            }

            if (writable)
            {
                // Pages read through DataFactory are read-only, so only this clone may be changed
                // and then passed to StoreSettings.
                settings = (ISettings) ((PageData) settings).CreateWritableClone();
            }

            return settings;
        }

        public virtual void StoreSettings(ISettings settings)
        {
            var page = (PageData) settings;
            // NoAccess as the required level skips the current user's permission check.
            DataFactory.Instance.Save(page, SaveAction.Save | SaveAction.CheckIn, AccessLevel.NoAccess);
        }

        #endregion
    }
}
