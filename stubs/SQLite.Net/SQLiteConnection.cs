// Stand-in for SQLite.Net-PCL, which no registry here serves: the members AndonApp calls, handing
// the work on to sqlite-net-pcl.
using System.Linq;
using SQLite.Net.Interop;
using CreateFlags = SQLite.CreateFlags;
using Orm = SQLite.Orm;

namespace SQLite.Net
{
    public class SQLiteConnection : SQLite.SQLiteConnection
    {
        public SQLiteConnection(ISQLitePlatform sqlitePlatform, string databasePath)
            : base(databasePath)
        {
        }

        /// <summary>
        /// A property named Id is the auto-increment key, as [PrimaryKey, AutoIncrement] made it;
        /// the table is created first with a "not null" for each [NotNull] column, which
        /// sqlite-net does not see, then sqlite-net adds its indexes.
        /// </summary>
        public void CreateTable<T>()
        {
            var map = GetMapping<T>(CreateFlags.ImplicitPK | CreateFlags.AutoIncPK);
            var columns = map.Columns.Select(c => Orm.SqlDecl(c, StoreDateTimeAsTicks, StoreTimeSpanAsTicks)
                + (c.IsNullable && c.PropertyInfo.IsDefined(typeof(Attributes.NotNullAttribute), true) ? " not null" : ""));
            Execute("create table if not exists \"" + map.TableName + "\"(" + string.Join(", ", columns) + ")");
            CreateTable<T>(map.CreateFlags);
        }
    }
}

namespace SQLite.Net.Interop
{
    /// <summary>
    /// The platform's SQLite. sqlite-net-pcl brings its own native SQLite, so a platform only
    /// names itself.
    /// </summary>
    public interface ISQLitePlatform
    {
    }
}
