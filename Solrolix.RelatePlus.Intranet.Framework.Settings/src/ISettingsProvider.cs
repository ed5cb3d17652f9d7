namespace Solrolix.RelatePlus.Intranet.Framework.Settings
{
    /// <summary>
    /// Interface used to access settings in the backing store
    /// </summary>
    public interface ISettingsProvider
    {
        /// <summary>
        /// Gets the settings from the backing store.
        /// </summary>
        /// <param name="writable">
        /// <para>The value true indicates that the settings should be writable and editable</para>
        /// <para>The value false indicates that the settings can not be changed</para>
        /// </param>
        /// <returns>
        /// The settiings or null if the backing store do not contain any settings
        /// </returns>
        ISettings GetSettings(bool writable = false);

        /// <summary>
        /// Stores the settings in the backing store, but do not commit them
        /// </summary>
        /// <param name="settings">The settings to store</param>
        void StoreSettings(ISettings settings);
    }
}
