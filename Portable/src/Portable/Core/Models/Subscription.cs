/*
 * An entry with an Id, a Name and an IsMyOwn flag that defaults to false.
 */
namespace Portable.Core.Models
{
    public class Subscription
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public bool IsMyOwn { get; set; }
    }
}
