namespace Solrolix.RelatePlus.Intranet.Web.Services.Data
{
    /// <summary>
    /// Represents an EPiServer community user for JSON/OData
    /// </summary>
    public class UserData
    {
        /// <summary>
        /// Both properties are public get/set so a JSON or OData serializer can write and read
        /// them.
        /// </summary>
        public int ID { get; set; }
        public string DisplayName { get; set; }
    }
}
