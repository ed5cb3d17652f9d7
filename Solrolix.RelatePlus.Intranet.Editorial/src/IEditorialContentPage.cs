/*
 * The text fields of an editorial page, used for display names and feed content.
 */
namespace Solrolix.RelatePlus.Intranet.Editorial
{
    public interface IEditorialContentPage
    {
        string Heading { get; set; }
        string MainIntro { get; set; }
        string MainBody { get; set; }
    }
}
