/*
 * Base of the table loaders; it keeps the shared DbAccess for subclasses.
 */
namespace belviren
{
public class DataBase
{
    protected DbAccess _db;

    public DataBase(DbAccess db)
    {
        _db = db;
    }
}
}
