/*
 * Lets each platform supply its own SQLite.Net connection to shared code.
 */
using SQLite.Net;
using SQLite.Net.Interop;

namespace AndonApp
{
    public interface ISQLite
    {
        SQLiteConnection GetConnection();
    }
}
