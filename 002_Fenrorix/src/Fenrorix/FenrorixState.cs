using Fenrorix.FenrorixBusinessServices;

namespace Fenrorix
{
    /// <summary>
    /// Fenrorix state information that indicates identity and conversion permissions.
    /// </summary>
    public class FenrorixState
    {
        /// <summary>
        /// Plain backing fields with no validation or locking; every property below is a direct
        /// get/set, so callers must keep these values consistent themselves, such as clearing
        /// credentials when IsAuthenticated is reset.
        /// </summary>
        private bool m_isAuthenticated;
        private string m_username;
        /// <summary>
        /// The password is held here as a plain string for the life of this object.
        /// </summary>
        private string m_password;
        /// <summary>
        /// Not clamped, so a caller that decrements it can take it below zero.
        /// </summary>
        private int m_conversionsRemainin;
        private int m_userId;
        private int m_personId;
        /// <summary>
        /// Stays null until assigned.
        /// </summary>
        private EmployeeRoleInformation m_employeeRole;

        /// <summary>
        /// Account validation used to determine if account can process documents.
        /// </summary>
        public bool IsAuthenticated { get { return m_isAuthenticated; } set { m_isAuthenticated = value; } }
        /// <summary>
        /// Fenrorix EhAccess username.
        /// </summary>
        public string Username { get { return m_username; } set { m_username = value; } }
        /// <summary>
        /// Fenrorix EhAccess password.
        /// </summary>
        public string Password { get { return m_password; } set { m_password = value; } }
        /// <summary>
        /// Number of conversions remaining.
        /// </summary>
        public int ConversionsRemaining { get { return m_conversionsRemainin; } set { m_conversionsRemainin = value; } }
        /// <summary>
        /// Fenrorix EhAccess UserId.
        /// </summary>
        public int UserId { get { return m_userId; } set { m_userId = value; } }
        /// <summary>
        /// Fenrorix PersonId.
        /// </summary>
        public int PersonId { get { return m_personId; } set { m_personId = value; } }
        /// <summary>
        /// Fenrorix EhAccess user role.
        /// </summary>
        public EmployeeRoleInformation EmployeeRole { get { return m_employeeRole; } set { m_employeeRole = value; } }
    }
}
