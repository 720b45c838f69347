using System;

namespace SimUtil.Licensing
{
    /// <summary>
    /// The registered user of the running application
    /// </summary>
    public class UserInfo
    {
        public string PersonName = "";
        public string CompanyName = "";
        public DateTime ExpirationDate;
        /// <summary>
        /// No initializer and no constructor set it, so it is always false.
        /// </summary>
        public readonly bool isAdmin;
    }
}
