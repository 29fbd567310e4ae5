/*
 * Declares a bundle version model that currently has no members.
 */
namespace Portable.Core.Models
{
    public class BundleVersionInfo
    {
    }
}
