/*
 * A page-level flag for whether comments are allowed on the page.
 */
namespace Solrolix.RelatePlus.Intranet.Editorial
{
    public interface ICommunityCommentablePage
    {
        bool AllowComments { get; set; }
    }
}
