/*
 * Makes a new ICacheContext; the caller disposes each one it creates.
 */
namespace Client.Core.Portable.Interfaces.Cache
{
    public interface ICacheContextFactory
    {
        ICacheContext Create();
    }
}
