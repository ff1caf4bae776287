using System;
using System.IO;
using ConsoleDevice;
using SQLite.Net;
using SQLite.Net.Interop;
using Xamarin.Forms;

namespace AndonApp.Platform
{
    /// <summary>
    /// AndonApp's platform project for this machine, as a phone's would be: the device, the app's
    /// ISQLite, then the app.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            TextScreen.Init();
            DependencyService.Register<ISQLite, SQLiteConsole>();
            TextScreen.LoadApplication(new App());
        }
    }

    /// <summary>
    /// The app's database, a file in the user's personal folder.
    /// </summary>
    public class SQLiteConsole : ISQLite, ISQLitePlatform
    {
        public SQLiteConnection GetConnection()
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
            return new SQLiteConnection(this, Path.Combine(folder, "AndonApp.db3"));
        }
    }
}
