/*
 * Search contract: check whether a term can be searched, then search it.
 */
namespace Client.UI.Portable.Interfaces
{
    public interface ISearchingObject
    {
        bool CanSearch(string term);
        void Search(string term);
    }
}
