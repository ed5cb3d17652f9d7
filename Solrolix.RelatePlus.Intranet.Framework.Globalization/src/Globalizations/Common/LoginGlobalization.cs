/*
 * Defines the access-denied message, resolved as Global.Login.AccesDenied, with the property name
 * used as written.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Common
{
    [GlobalizationSection(KeyPrefix = "Global.Login")]
    public class LoginGlobalization : GeneralGlobalization
    {
        [GlobalizationKey(Culture = "en", DefaultValue = "You don't have access to this content.")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Du har inte rättighet till innehållet")]
        public string AccesDenied { get; set; }
    } 
}
