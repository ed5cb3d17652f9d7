/*
 * Base for the site's user controls, offering the same lazily loaded settings, selected entities,
 * current user and typed translations as the page base. Unlike the page base it makes no access
 * check, so CurrentUser can be null inside a control.
 */
using Solrolix.RelatePlus.Intranet.Framework.Globalization;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer;
using EPiServer.Common.Security;
using EPiServer.Community;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base
{
    public class RelatePlusUserControlBase<TGlob> : UserControlBase where TGlob : class, IGlobalizationSection, new()
    {
        /// <summary>
        /// There is one cached copy per closed generic type, shared by every control with the same
        /// TGlob and kept for the life of the application domain.
        /// </summary>
        private static ISettings _settings = null;
        public ISettings Settings
        {
            get
            {
                if (_settings == null)
                {
                    _settings = SettingsProviderFactory.GetSettingsProvider().GetSettings();
                }
                return _settings;
            }
        }

        private SelectedEntitiesHelper _selectedEntities;
        public SelectedEntitiesHelper SelectedEntities
        {
            get
            {
                if (_selectedEntities == null)
                {
                    _selectedEntities = new SelectedEntitiesHelper();
                }
                return _selectedEntities;
            }
        }

        /// <summary>
        /// The user is cached per control instance once found; a null user is looked up again on
        /// each access.
        /// </summary>
        private IUser _currentUser;
        public IUser CurrentUser
        {
            get
            {
                if (_currentUser == null)
                {
                    _currentUser = CommunitySystem.CurrentContext.DefaultSecurity.CurrentUser;
                }
                return _currentUser;
            }
        }

        public TGlob Translations
        {
            get { return GlobalizationBuilderFactory.GetGlobalizationSectionInstance<TGlob>(); }
        }
    }
}
