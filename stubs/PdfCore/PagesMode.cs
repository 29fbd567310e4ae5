// Stand-in for the PDF engine's PagesMode (Com.Pelteno.Pdf): one page a view, or two-page spreads.
namespace Com.Pelteno.Pdf
{
    public enum PagesMode
    {
        Single,
        Multiply
    }
}
