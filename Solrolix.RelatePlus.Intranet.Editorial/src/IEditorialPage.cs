namespace Solrolix.RelatePlus.Intranet.Editorial
{
    /// <summary>
    /// Marks the editorial page types; search indexes only pages that carry it and lists them
    /// under one item type.
    /// </summary>
    public interface IEditorialPage
    {
    }
}
