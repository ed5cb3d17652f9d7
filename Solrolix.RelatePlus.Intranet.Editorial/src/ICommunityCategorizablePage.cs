/*
 * Pages implementing this have their categories copied to their community entity on publish.
 */
using System.Collections.Generic;
using EPiServer.Common.Categories;

namespace Solrolix.RelatePlus.Intranet.Editorial
{
    public interface ICommunityCategorizablePage
    {
        IEnumerable<ICategory> Categories { get; set; }
    }
}
