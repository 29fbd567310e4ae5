/*
 * A named group with an Id and a List of User, which stays null until it is set.
 */
using System.Collections.Generic;

namespace Portable.Core.Models.Social
{
    public class Group
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public List<User> Users { get; set; }
    }
}
