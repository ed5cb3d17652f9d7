namespace Solrolix.RelatePlus.Intranet.Framework.Globalization
{
    /// <summary>
    /// A class of translated texts that GlobalizationBuilderFactory fills from its public string
    /// properties.
    /// </summary>
    public interface IGlobalizationSection
    {
    }
}
