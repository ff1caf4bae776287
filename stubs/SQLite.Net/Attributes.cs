// Stand-in for SQLite.Net-PCL's attributes. sqlite-net-pcl reads [Table] and [MaxLength] through
// its own base classes; SQLiteConnection.CreateTable gives effect to the other three.
using System;

namespace SQLite.Net.Attributes
{
    public class TableAttribute : SQLite.TableAttribute
    {
        public TableAttribute(string name) : base(name)
        {
        }
    }

    public class MaxLengthAttribute : SQLite.MaxLengthAttribute
    {
        public MaxLengthAttribute(int length) : base(length)
        {
        }
    }

    public class PrimaryKeyAttribute : Attribute
    {
    }

    public class AutoIncrementAttribute : Attribute
    {
    }

    public class NotNullAttribute : Attribute
    {
    }
}
