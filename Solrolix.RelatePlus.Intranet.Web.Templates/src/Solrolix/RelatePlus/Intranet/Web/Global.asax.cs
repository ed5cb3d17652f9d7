using System;
using System.Linq;
using System.Web;
using Solrolix.RelatePlus.Intranet.Editorial;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Globalization;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using EPiServer;
using EPiServer.Common.Data;
using EPiServer.Core;
using EPiServer.Enterprise;
using EPiServer.Enterprise.Enterprise;
using EPiServer.Web;

namespace Solrolix.RelatePlus.Intranet.Web
{
	/// <summary>
	///     Implements the global.
	/// </summary>
	public class Global : EPiServer.Global
	{
		protected void Application_Start(object sender, EventArgs e)
		{
			// ReSharper disable once CoVariantArrayConversion
			var excludedPaths = UrlRewriteProvider.ExcludedPaths.ToList();
			// The paths were copied to a list first because the provider's collection is cleared
			// before they are re-added.
			UrlRewriteProvider.ClearExcludedPaths();

			foreach(var path in excludedPaths)
			{
				// Exclude all paths that are not "/App_Themes/". Required so that css in themes does not get referenced wrong.
				if(path.ToLower() != "/app_themes/")
				{
					UrlRewriteProvider.AddExcludedPath(path);
				}
			}

			// Maps the settings and globalization interfaces to their implementations once, at
			// application start.
			StructureMap.ObjectFactory.Initialize(x => {
													  x.For<Framework.Settings.ISettingsProvider>().Use<PageDataSettingsProvider>();
													  x.For<Framework.Globalization.IGlobalizationProvider>().Use<CommunityGlobalizationProvider>();
												  });

			DataImporter.PageImported += DataImporter_PageImported;
		}

		/// <summary>
		/// Runs after each imported page. Test imports, and pages that cannot be reloaded by their
		/// link, are ignored.
		/// </summary>
		private void DataImporter_PageImported(DataImporter dataImporter, PageImportedEventArgs e)
		{
			// Should we just abort a test run?
			if(dataImporter.IsTest) return;

			// Do we have page data?
			PageData pageData = null;

			if(e.PageData != null && e.PageData.PageLink != null)
				pageData = DataFactory.Instance.GetPage(e.PageData.PageLink);

			// Still no page data? Abort
			if(pageData == null) return;

			// Is the imported page an editorial or club root?
			if((pageData is IClubRoot) || (pageData is IEditorialRoot))
			{
				// Acts only when RootCategory is defined on the page itself.
				if(pageData.Property.ExistsLocally("RootCategory"))
				{
					// 0 means "unspecified"  (ID is 0, but arrive as string type from the page property)
					var newsCategoryId = (string)pageData["RootCategory"];

					// Make sure that the category actually exist. If the specified club name is unspecified, create a new category that matches the name of the page (likely a club root)
					CategoryUtility.AssertCategoryExists(newsCategoryId);
				}
			}
		}

		protected void Application_BeginRequest(object sender, EventArgs e)
		{
			// The check runs under a static lock, one request at a time, so two concurrent
			// requests cannot both start SetupTemplateData.
			lock(_lock)
			{
				// Check to see whether we're using Site Definition. No need to run setup code if we're not going to do anything with it.
				var settings = SettingsProviderFactory.GetSettingsProvider().GetSettings(false);

				if(settings != null)
				{
					// Check setup state and load relevant template data
					var setup = new Setup();

					if(!setup.SetupIsCompleted())
					{
						setup.SetupTemplateData();
					}
				}
			}
		}

		protected void Session_Start(object sender, EventArgs e)
		{

		}

		protected void Application_AuthenticateRequest(object sender, EventArgs e)
		{

		}

		protected void Application_Error(object sender, EventArgs e)
		{

		}

		protected void Session_End(object sender, EventArgs e)
		{

		}

		protected void Application_End(object sender, EventArgs e)
		{

		}

		#region Locking object

		private static readonly object _lock = new object();
		#endregion
	}
}
