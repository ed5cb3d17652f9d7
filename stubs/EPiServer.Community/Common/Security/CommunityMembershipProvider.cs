// Stand-in for the host platform: the sign-in provider over the community's user store.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;
using EPiServer.Community;

namespace EPiServer.Common.Security
{
    /// <summary>
    /// Forms sign-in checks the user name and password of an approved community user. The store
    /// keeps no dates, lockouts or password questions; passwords are neither retrieved nor reset.
    /// </summary>
    public class CommunityMembershipProvider : MembershipProvider
    {
        public override string ApplicationName { get; set; }

        public override bool EnablePasswordReset
        {
            get { return false; }
        }

        public override bool EnablePasswordRetrieval
        {
            get { return false; }
        }

        public override int MaxInvalidPasswordAttempts
        {
            get { return int.MaxValue; }
        }

        public override int MinRequiredNonAlphanumericCharacters
        {
            get { return 0; }
        }

        public override int MinRequiredPasswordLength
        {
            get { return 1; }
        }

        public override int PasswordAttemptWindow
        {
            get { return 0; }
        }

        public override MembershipPasswordFormat PasswordFormat
        {
            get { return MembershipPasswordFormat.Clear; }
        }

        public override string PasswordStrengthRegularExpression
        {
            get { return string.Empty; }
        }

        public override bool RequiresQuestionAndAnswer
        {
            get { return false; }
        }

        public override bool RequiresUniqueEmail
        {
            get { return false; }
        }

        private static CommunitySecurity Store
        {
            get { return CommunitySystem.CurrentContext.DefaultSecurity; }
        }

        public override bool ValidateUser(string username, string password)
        {
            User user = Store.GetUserByUserName(username) as User;
            return user != null && user.Status.Matches(EntityStatus.Approved) && user.Password != null && user.Password == password;
        }

        /// <summary>Null when no user has the name.</summary>
        public override MembershipUser GetUser(string username, bool userIsOnline)
        {
            return ToMembershipUser(Store.GetUserByUserName(username));
        }

        /// <summary>The key is the user's ID; null when absent.</summary>
        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline)
        {
            return providerUserKey is int ? ToMembershipUser(Store.GetUser((int)providerUserKey)) : null;
        }

        public override string GetUserNameByEmail(string email)
        {
            IUser user = Store.GetUsers().FirstOrDefault(u => string.Equals(u.EMail, email, StringComparison.OrdinalIgnoreCase));
            return user == null ? null : user.UserName;
        }

        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords)
        {
            return ToCollection(Store.GetUsers(), pageIndex, pageSize, out totalRecords);
        }

        /// <summary>Users whose user name contains the text ("%" wildcards are ignored), without case.</summary>
        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords)
        {
            return ToCollection(Store.GetUsers().Where(u => Contains(u.UserName, usernameToMatch)), pageIndex, pageSize, out totalRecords);
        }

        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords)
        {
            return ToCollection(Store.GetUsers().Where(u => Contains(u.EMail, emailToMatch)), pageIndex, pageSize, out totalRecords);
        }

        /// <summary>The store does not track who is online.</summary>
        public override int GetNumberOfUsersOnline()
        {
            return 0;
        }

        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status)
        {
            if (string.IsNullOrEmpty(username) || Store.GetUserByUserName(username) != null)
            {
                status = string.IsNullOrEmpty(username) ? MembershipCreateStatus.InvalidUserName : MembershipCreateStatus.DuplicateUserName;
                return null;
            }
            if (string.IsNullOrEmpty(password))
            {
                status = MembershipCreateStatus.InvalidPassword;
                return null;
            }
            User user = new User { UserName = username, Password = password, EMail = email, Status = isApproved ? EntityStatus.Approved : EntityStatus.AwaitingActivation };
            status = MembershipCreateStatus.Success;
            return ToMembershipUser(Store.AddUser(user));
        }

        public override bool ChangePassword(string username, string oldPassword, string newPassword)
        {
            if (string.IsNullOrEmpty(newPassword) || !ValidateUser(username, oldPassword))
            {
                return false;
            }
            User user = (User)((User)Store.GetUserByUserName(username)).Clone();
            user.Password = newPassword;
            Store.UpdateUser(user);
            return true;
        }

        /// <summary>Stores the e-mail address; the other fields are not kept by the store.</summary>
        public override void UpdateUser(MembershipUser user)
        {
            IUser stored = Store.GetUserByUserName(user.UserName);
            if (stored == null)
            {
                throw new ArgumentException("No user named " + user.UserName + ".", "user");
            }
            IUser clone = (IUser)stored.Clone();
            clone.EMail = user.Email;
            Store.UpdateUser(clone);
        }

        /// <summary>The store has no password questions.</summary>
        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer)
        {
            return false;
        }

        /// <summary>Users stay in the store; the store has no removal.</summary>
        public override bool DeleteUser(string username, bool deleteAllRelatedData)
        {
            return false;
        }

        public override string GetPassword(string username, string answer)
        {
            throw new NotSupportedException("Password retrieval is not enabled.");
        }

        public override string ResetPassword(string username, string answer)
        {
            throw new NotSupportedException("Password reset is not enabled.");
        }

        /// <summary>Nobody is ever locked out; true when the user exists.</summary>
        public override bool UnlockUser(string userName)
        {
            return Store.GetUserByUserName(userName) != null;
        }

        private MembershipUser ToMembershipUser(IUser user)
        {
            if (user == null)
            {
                return null;
            }
            bool approved = user.Status.Matches(EntityStatus.Approved);
            return new MembershipUser(Name, user.UserName, user.ID, user.EMail, null, null, approved, false, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue);
        }

        private MembershipUserCollection ToCollection(IEnumerable<IUser> users, int pageIndex, int pageSize, out int totalRecords)
        {
            MembershipUserCollection collection = new MembershipUserCollection();
            foreach (IUser user in Data.EntityStore.Page(users, pageIndex + 1, pageSize, out totalRecords))
            {
                collection.Add(ToMembershipUser(user));
            }
            return collection;
        }

        private static bool Contains(string value, string match)
        {
            string text = (match ?? string.Empty).Replace("%", string.Empty);
            return value != null && value.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
