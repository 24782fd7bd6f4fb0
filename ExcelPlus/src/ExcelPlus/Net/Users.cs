/*
 * A List<User> with lookups by user id; each lookup is a linear scan that stops at the first
 * matching user.
 */
namespace ExcelPlus.Net
{
    using System.Collections.Generic;

    internal class Users : List<User>
    {
        /// <summary>
        /// A short argument selects this id lookup, which returns null when the id is absent; an
        /// int argument still selects List's positional indexer.
        /// </summary>
        public User this[short id]
        {
            get
            {
                foreach (User user in this)
                {
                    if (user.Id == id)
                    {
                        return user;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the position of the first user with this id, or -1.
        /// </summary>
        public int IndexOf(short id)
        {
            int num = 0;
            foreach (User user in this)
            {
                if (user.Id == id)
                {
                    return num;
                }
                num++;
            }
            return -1;
        }

        public bool Contains(short id)
        {
            foreach (User user in this)
            {
                if (user.Id == id)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
