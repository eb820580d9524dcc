/*
 * Declares one way to get an SQLite connection.
 */
using SQLite;

namespace AlvaLor.Database.ConnectionHandler
{
    public interface ISQLite
    {
        SQLiteConnection GetConnection();
    }
}
