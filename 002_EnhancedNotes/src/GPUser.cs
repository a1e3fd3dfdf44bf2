/*
 * Holds a user name and id pair, both fixed at construction and stored exactly as given; ToString
 * returns the name, so list and combo box controls display it directly.
 */
namespace EnhancedNotes
{
    public class GPUser
    {
        private string strUserName;
        private string strUserId;

        public string Name
        {
            get 
            { 
                return strUserName; 
            } 
        }
        public string Id 
        {
            get
            {
                return strUserId;
            }     
        }

        public GPUser(string userName, string userId)
        {
            strUserName = userName;
            strUserId = userId;
        }

        /// <summary>
        /// Returns the name only, so two users with equal names but different ids display
        /// identically.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
