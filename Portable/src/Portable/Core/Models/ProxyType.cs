/*
 * Three proxy kinds; None comes first, so it is the default value (0).
 */
namespace Portable.Core.Models
{
    public enum ProxyType
    {
        None,
        Http,
        Socks
    }
}
