/*
 * Defines the link text for managing subscriptions, resolved as
 * Global.Email.ManageSubscriptionLink.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Email
{
    [GlobalizationSection(KeyPrefix = "Global.Email")]
    public class EmailGlobalization : GeneralGlobalization
	{
        [GlobalizationKey(Culture = "en", DefaultValue = "Manage your subscriptions")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Administrera prenumerationer")]
        public string ManageSubscriptionLink { get; set; }
    }
}
