/*
 * Contract to search a term, paired with a CanSearch check.
 */
using System;

namespace Client.Readers.Portable.Interfaces
{
    public interface ITextSearcher
    {
        void Search(String term);
        Boolean CanSearch();
    }
}
