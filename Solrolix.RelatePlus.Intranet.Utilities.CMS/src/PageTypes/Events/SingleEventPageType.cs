using EPiServer.Community.Calendar;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Events
{
    /// <summary>
    /// Page type to display an individual event along with it's comments.
    /// </summary>
    [PageTypeBuilder.PageType(Name = "Event - One event", Filename = "/Templates/Pages/Protected/Events/SingleEvent.aspx")]
    public class SingleEventPageType : ContentDisplayPage<Event>
    {
    }
}
