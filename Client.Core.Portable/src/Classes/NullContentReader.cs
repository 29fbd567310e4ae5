/*
 * Content reader with no content behind it: reading throws NullContentException, while the size
 * query reports -1 instead of throwing.
 */
using System.IO;
using System.Threading.Tasks;

namespace Client.Core.Portable.Classes
{
    public class NullContentReader : INullContentReader
    {
        public Task<Stream> ReadContent(string uri)
        {
            // The method is not async, so the exception is raised at call time rather than stored
            // in a returned task.
            throw new NullContentException();
        }

        public async Task<int> ReadContentSize(string uri)
        {
            await Task.Delay(0);
            return -1;
        }
    }
}
