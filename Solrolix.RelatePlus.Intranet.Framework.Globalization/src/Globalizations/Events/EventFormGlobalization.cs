/*
 * Declares the labels, buttons and validation messages of the event form under the Events.Form key
 * prefix. The class derives from GeneralEventsGlobalization, so the inherited event texts come
 * along. Each property carries one en and one sv default, and several labels mark their field as
 * optional in the text itself.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Events
{
    [GlobalizationSection(KeyPrefix = "Events.Form")]
    public class EventFormGlobalization : GeneralEventsGlobalization
    {
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Name")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Namn")]
        public string Name { get; set; }

        /// <summary>
        /// The (optional) suffix is part of the text in both cultures, as it is for Organizer,
        /// Location and SelectCategories; making the field required means editing both texts.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Description (optional)")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Beskrivning (valfritt)")]
        public string Description { get; set; }

        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Organisatör (valfritt)")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Organizer (optional)")]
        public string Organizer { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Location (optional)")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Plats (valfritt)")]
        public string Location { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Date and time")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Datum och tid")]
        public string DateAndTime { get; set; }

        /// <summary>
        /// Both cultures have the same default, Start.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Start")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Start")]
        public string StartTime { get; set; }

        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Slut")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "End")]
        public string EndTime { get; set; }

        /// <summary>
        /// The en text is plural, categories, while the sv text is singular.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Välj kategori (valfritt)")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Select categories (optional)")]
        public string SelectCategories { get; set; }

        /// <summary>
        /// The en default is Submit while the sv default means Save, so the wording differs between
        /// the cultures.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Spara")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Submit")]
        public string SubmitButton { get; set; }

        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Radera händelse")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Delete event")]
        public string DeleteEventButton { get; set; }

        /// <summary>
        /// TitleRequired, InvalidStartDate and InvalidEndDate read as validation messages, with one
        /// text per culture each.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "You need to enter a title")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Du behöver ange en titel")]
        public string TitleRequired { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Invalid start date")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Ogiltigt startdatum")]
        public string InvalidStartDate { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Invalid end date")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Ogiltigt slutdatum")]
        public string InvalidEndDate { get; set; }

        /// <summary>
        /// Label for an event that spans the whole day; the sv text reads as whole day.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "All day event")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Hela dagen")]
        public string AllDayEvent { get; set; }
    }
}
