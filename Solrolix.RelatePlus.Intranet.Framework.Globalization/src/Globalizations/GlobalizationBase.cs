/*
 * An empty root that implements IGlobalizationSection, so its subclasses meet the factory's type
 * constraint. It contributes no keys.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations
{
    public class GlobalizationBase : IGlobalizationSection
    {
        
    }
}
