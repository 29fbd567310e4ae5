namespace Sqlite
{
    public class TableAttribute : SQLite.TableAttribute
    {
        public TableAttribute(string name)
            : base(name)
        {
        }
    }
}
