/*
 * Holds the multi-upload texts, the step two Upload label and the Clear button for the queue, each
 * with English and Swedish defaults.
 */
using System;
using Solrolix.RelatePlus.Intranet.Framework.Globalization;

namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations
{
    [GlobalizationSection(KeyPrefix = "Global.DateTime")]
    public class MultiUploadGlobalization : GeneralGlobalization
    {
        [GlobalizationKey(Culture = "en", DefaultValue = "Upload")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Ladda upp")]
        public string LabelStep2 { get; set; }

        /// <summary>
        /// Clear / Töm is the text for emptying the upload queue.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "Clear")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Töm")]
        public string ClearQueueButtonText { get; set; }
    }
}
