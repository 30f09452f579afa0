/*
 * Wraps one SQLite connection, opened in the constructor and kept open until CloseSqlConnection,
 * and runs SQL built by joining strings. Every public query method returns the reader of the
 * statement it ran. The caller must close that reader, even for an UPDATE that yields no rows.
 */
using Mono.Data.Sqlite;

namespace belviren
{
public class DbAccess
{
    private SqliteConnection dbConnection;

    public DbAccess(string connectionString)
    {
        dbConnection = new SqliteConnection(connectionString);
        dbConnection.Open();
    }

    public void CloseSqlConnection()
    {
        dbConnection.Close();
    }

    private SqliteDataReader ExecuteQuery(string sqlQuery)
    {
        using (SqliteCommand dbCommand = dbConnection.CreateCommand())
        {
            dbCommand.CommandText = sqlQuery;
            // ExecuteReader also executes UPDATE statements, so the update methods take effect
            // through this path.
            return dbCommand.ExecuteReader();
        }
    }

    public SqliteDataReader SelectAll(string tableName)
    {
        return ExecuteQuery("SELECT * FROM " + tableName);
    }

    public SqliteDataReader SelectAllWhereOne(string tableName, string key, string operation, string value)
    {
        // Key, operation and value are inserted as written, so a string value must carry its own
        // SQL quotes.
        return ExecuteQuery("SELECT * FROM " + tableName + " WHERE " + key + " " + operation + " " + value);
    }

    public SqliteDataReader UpdateIntoOne(string tableName, string col, string value)
    {
        return UpdateInto(tableName, new string[] { col }, new string[] { value });
    }

    public SqliteDataReader UpdateIntoOne(string tableName, string col, string value, string whereKey, string whereValue)
    {
        return UpdateInto(tableName, new string[] { col }, new string[] { value }, whereKey, whereValue);
    }

    public SqliteDataReader UpdateInto(string tableName, string[] cols, string[] values)
    {
        return ExecuteQuery(UpdateSql(tableName, cols, values));
    }

    public SqliteDataReader UpdateInto(string tableName, string[] cols, string[] values, string whereKey, string whereValue)
    {
        // Only an equality WHERE is built here; whereValue goes in unquoted like the values.
        return ExecuteQuery(UpdateSql(tableName, cols, values) + " WHERE " + whereKey + " = " + whereValue);
    }

    private static string UpdateSql(string tableName, string[] cols, string[] values)
    {
        string query = "UPDATE " + tableName + " SET ";
        for (int i = 0; i < cols.Length; i++)
        {
            // For cols {a, b} and values {1, 2} this gives "UPDATE T SET a = 1, b = 2"; values
            // needs at least as many entries as cols.
            query += (i > 0 ? ", " : "") + cols[i] + " = " + values[i];
        }
        return query;
    }
}
}
