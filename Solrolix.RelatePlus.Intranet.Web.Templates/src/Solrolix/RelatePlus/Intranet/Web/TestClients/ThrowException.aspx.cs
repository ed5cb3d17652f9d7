/*
 * Throws a plain exception on every load, before any rendering happens.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Solrolix.RelatePlus.Intranet.Web.TestClients
{
  public class ThrowException : Page
  {
    protected HtmlForm form1;

    protected override void OnLoad(EventArgs e)
    {
      throw new Exception("Test!");
    }
  }
}
