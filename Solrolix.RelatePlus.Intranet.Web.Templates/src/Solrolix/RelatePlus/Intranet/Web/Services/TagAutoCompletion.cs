/*
 * Script-callable web service that returns the names of up to 100 approved tags on user entities,
 * matching the typed text with an end wildcard.
 */
using System.ComponentModel;
using System.Web.Script.Services;
using System.Web.Services;
using System.Linq;
using EPiServer.Common;
using EPiServer.Common.Queries;
using EPiServer.Common.Security;
using EPiServer.Common.Tags;

namespace Solrolix.RelatePlus.Intranet.Web.Services
{
	/// <summary>
	/// Suggests tags starting with the typed text
	/// </summary>
	[WebService]
	[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
	[ToolboxItem(false)]
	[ScriptService]
	public class TagAutoCompletion : WebService
	{
		[WebMethod]
		public string[] GetTags(string q)
		{
			// Only each tag's name is kept, so the caller receives a plain string array.
			return TagHandler.Instance.GetMostPopularTags(typeof(IUser), null, null, q, WildCardType.EndWith, 100, EntityStatus.Approved)
				.Select(t => t.Name)
				.ToArray();
		}
	}
}
