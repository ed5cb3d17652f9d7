/*
 * Writes two values straight into the response: the HelloWorld setting from the settings provider
 * and the news feed aggregation interval in milliseconds.
 */
using System;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using EPiServer.Community.NewsFeed;
using EPiServer.Web.WebControls;

namespace Solrolix.RelatePlus.Intranet.Web.TestClients
{
  public class SettingsTest : System.Web.UI.Page
  {
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      var settings = SettingsProviderFactory.GetSettingsProvider().GetSettings(false);
      Response.Write("Getting Hello World: " + settings.HelloWorld);

      // Nothing separates the two writes, so both values run together on one line.
      Response.Write("milliseconds:" + NewsFeedModule.Instance.AggregationInterval.TotalMilliseconds);
    }
  }
}
