/*
 * Declares an authorization model that currently has no members.
 */
namespace Portable.Core.Models
{
    public class AuthorizationInfo
    {
    }
}
