// Stand-in for a membership store (SqlMembershipProvider needs SQL Server, which these machines
// do not have): a sign-in provider that keeps users in memory until the site stops. Only what the
// Account pages call works: create a user, check a password, find a user, change a password.
using System;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Web.Security;

namespace Stubs.Security
{
    public class MemoryMembershipProvider : MembershipProvider
    {
        private class User
        {
            public string Email, PasswordHash;
            public DateTime Created;
        }

        private readonly ConcurrentDictionary<string, User> users = new ConcurrentDictionary<string, User>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Fixed at 6 and not read from configuration; SqlMembershipProvider defaults to 7 and
        /// takes the value from web.config.
        /// </summary>
        public override int MinRequiredPasswordLength => 6;

        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status)
        {
            if (string.IsNullOrWhiteSpace(username)) status = MembershipCreateStatus.InvalidUserName;
            else if (password == null || password.Length < MinRequiredPasswordLength) status = MembershipCreateStatus.InvalidPassword;
            else if (!users.TryAdd(username, new User { Email = email, PasswordHash = Hash(password), Created = DateTime.Now })) status = MembershipCreateStatus.DuplicateUserName;
            else status = MembershipCreateStatus.Success;
            return status == MembershipCreateStatus.Success ? GetUser(username, false) : null;
        }

        public override bool ValidateUser(string username, string password)
        {
            User user;
            // Failed checks are never counted and never lock the user out, unlike
            // SqlMembershipProvider.
            return username != null && password != null && users.TryGetValue(username, out user) && user.PasswordHash == Hash(password);
        }

        public override MembershipUser GetUser(string username, bool userIsOnline)
        {
            User user;
            if (username == null || !users.TryGetValue(username, out user)) return null;
            // Every user comes back approved and not locked out, with the user name as provider
            // key; SqlMembershipProvider honours isApproved and uses a Guid key.
            return new MembershipUser(Name, username, username, user.Email, null, null, true, false, user.Created, DateTime.Now, DateTime.Now, user.Created, DateTime.MinValue);
        }

        public override bool ChangePassword(string username, string oldPassword, string newPassword)
        {
            // A null or too-short new password gives false here, where SqlMembershipProvider
            // throws an ArgumentException.
            if (!ValidateUser(username, oldPassword) || newPassword == null || newPassword.Length < MinRequiredPasswordLength) return false;
            users[username].PasswordHash = Hash(newPassword);
            return true;
        }

        private static string Hash(string password)
        {
            using (var sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
            }
        }

        public override string ApplicationName { get; set; }
        public override bool EnablePasswordReset => false;
        public override bool EnablePasswordRetrieval => false;
        public override int MaxInvalidPasswordAttempts => int.MaxValue;
        public override int MinRequiredNonAlphanumericCharacters => 0;
        public override int PasswordAttemptWindow => 0;
        public override MembershipPasswordFormat PasswordFormat => MembershipPasswordFormat.Hashed;
        public override string PasswordStrengthRegularExpression => "";
        public override bool RequiresQuestionAndAnswer => false;
        public override bool RequiresUniqueEmail => false;
        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer) { throw new NotSupportedException(); }
        public override bool DeleteUser(string username, bool deleteAllRelatedData) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override int GetNumberOfUsersOnline() { throw new NotSupportedException(); }
        public override string GetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline) { throw new NotSupportedException(); }
        public override string GetUserNameByEmail(string email) { throw new NotSupportedException(); }
        public override string ResetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override bool UnlockUser(string userName) { throw new NotSupportedException(); }
        public override void UpdateUser(MembershipUser user) { throw new NotSupportedException(); }
    }
}
