namespace EnhancedNotes
{
    using System.Collections.Generic;

    /// <summary>
    /// A GP security role a task can be assigned to: the task goes to each of its users.
    /// </summary>
    public class GPUserClass : GPUser
    {
        private readonly List<GPUser> users;

        public List<GPUser> Users
        {
            get
            {
                return users;
            }
        }

        public GPUserClass(string roleName, string roleId, IEnumerable<GPUser> roleUsers)
            : base(roleName, roleId)
        {
            // Copies roleUsers, so later changes to the source sequence don't reach Users; a null
            // roleUsers throws ArgumentNullException.
            users = new List<GPUser>(roleUsers);
        }
    }
}
