namespace Sqlite
{
    public class IgnoreAttribute : SQLite.IgnoreAttribute
    {
    }
}
