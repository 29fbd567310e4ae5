/*
 * Document page with its index and Capture region. Only this assembly can create one, through the
 * internal constructor.
 */
namespace Client.Readers.Portable.Models
{
    public class DocumentPage
    {
        internal DocumentPage(int index, Capture capture)
        {
            Capture = capture;
            Index = index;
        }

        public int Index { get; private set; }
        public Capture Capture { get; private set; }
    }
}
