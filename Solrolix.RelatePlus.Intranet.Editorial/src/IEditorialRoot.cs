/*
 * Marks the editorial root page, whose RootCategory seeds the category filters.
 */
using EPiServer.Common.Categories;

namespace Solrolix.RelatePlus.Intranet.Editorial
{
    public interface IEditorialRoot
    {
        ICategory RootCategory { get; set; }
    }
}
