/*
 * Extension methods give typed access to member profile data on IUser. Phone numbers, the instant
 * messaging identifier and the notification preference are read and written as named attributes.
 * Organization units and titles are subsets of the user's categories, and each subset is replaced
 * as a whole. The setters only change the user object in memory. GetStatusMessage delegates to
 * MemberManager, which may create and save a blog.
 */
using System;
using System.Collections.Generic;
using EPiServer.Common.Security;
using EPiServer.Common.Categories;
using Solrolix.RelatePlus.Intranet.Utilities.Community;

namespace Solrolix.RelatePlus.Intranet.Members
{
    public static class UserExtension
    {
        public static string GetDisplayName(this IUser user, bool addRemovedStatus = true)
        {
            // The name is the alias, and a removed user gets a suffix unless addRemovedStatus is
            // false. For example, alias "A" with status Removed gives "A (removed)".
            var displayName = user.Alias;

            if (user.Status == EPiServer.Common.EntityStatus.Removed)
            {
                if (addRemovedStatus)
                {
                    displayName += " (removed)";
                }
            }
            return displayName;
        }

        public static string GetPhoneNumber1(this IUser user)
        {
            return user.GetAttributeValue<string>("PhoneNumber1");
        }
        /// <summary>
        /// The value is stored under the attribute name only; the user still has to be saved for it
        /// to persist.
        /// </summary>
        public static void SetPhoneNumber1(this IUser user, string phoneNumber)
        {
            user.SetAttributeValue("PhoneNumber1", phoneNumber);
        }

        public static string GetPhoneNumber2(this IUser user)
        {
            return user.GetAttributeValue<string>("PhoneNumber2");
        }
        public static void SetPhoneNumber2(this IUser user, string phoneNumber)
        {
            user.SetAttributeValue("PhoneNumber2", phoneNumber);
        }

        public static string GetInstantMessagingIdentifier(this IUser user)
        {
            return user.GetAttributeValue<string>("InstantMessagingIdentifier");
        }
        public static void SetInstantMessagingIdentifier(this IUser user, string instantMessagingIdentifier)
        {
            user.SetAttributeValue("InstantMessagingIdentifier", instantMessagingIdentifier);
        }

        public static bool GetWantNotificationEmail(this IUser user)
        {
            return user.GetAttributeValue<bool>("WantNotificationEmail");
        }
        public static void SetWantNotificationEmail(this IUser user, bool wantNotification)
        {
            user.SetAttributeValue("WantNotificationEmail", wantNotification);
        }

        public static IEnumerable<ICategory> GetMemberOrganizationUnits(this IUser user)
        {
            return CategoryUtility.GetMemberOrganizationUnitCategories(user);
        }
        public static void SetMemberOrganizationUnits(this IUser user, IEnumerable<ICategory> memberOrganisationUnits)
        {
            // The current units are read first, so only that subset is swapped and other
            // categories such as titles stay as they are.
            var currentMemberOrganizationUnits = user.GetMemberOrganizationUnits();
            user.Categories.Replace(currentMemberOrganizationUnits, memberOrganisationUnits);
        }

        public static IEnumerable<ICategory> GetTitles(this IUser user)
        {
            return CategoryUtility.GetMemberTitleCategories(user);
        }
        public static void SetTitles(this IUser user, IEnumerable<ICategory> titles)
        {
            // Only the current title categories are replaced, and organization units are left
            // untouched.
            var currentTitles = user.GetTitles();
            user.Categories.Replace(currentTitles, titles);
        }

        public static StatusMessage GetStatusMessage(this IUser user)
        {
            // The first call for a user may create a status blog and save the user.
            return MemberManager.Instance.GetStatusMessage(user);
        }
    }
}
