/*
 * A user with an Id and first and last name strings.
 */
namespace Portable.Core.Models.Social
{
    public class User
    {
        public string Id { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }
    }
}
