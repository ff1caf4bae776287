using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using SQLite;
using Xunit;

namespace AndonApp.Tests
{
    /// <summary>
    /// AndonApp as console/ starts it, with HOME in a folder of its own, driven line by line on
    /// its text screen.
    /// </summary>
    sealed class ConsoleApp
    {
        public readonly string Home;
        readonly Process process;
        readonly List<string> screens = new List<string>();
        readonly StringBuilder screen = new StringBuilder();
        int typed;
        bool ended;

        public ConsoleApp(string home = null)
        {
            Home = home ?? Directory.CreateTempSubdirectory().FullName;
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "AndonApp.Console.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            start.Environment["HOME"] = Home;
            // Not universal time, so that a time stored in the wrong kind shows on the labels.
            start.Environment["TZ"] = "America/Mexico_City";
            process = Process.Start(start);
            process.OutputDataReceived += (sender, e) =>
            {
                lock (screens)
                {
                    // An empty line ends each screen.
                    if (e.Data == "")
                    {
                        screens.Add(screen.ToString());
                        screen.Clear();
                    }
                    else if (e.Data != null)
                    {
                        screen.AppendLine(e.Data);
                    }
                    else
                    {
                        ended = true;
                    }
                    Monitor.PulseAll(screens);
                }
            };
            process.BeginOutputReadLine();
        }

        public static ConsoleApp LoggedIn()
        {
            var app = new ConsoleApp();
            app.Tap("Entry Username", "ana");
            app.Tap("Entry Password", "secreto");
            Assert.StartsWith("== AndonApp.AlertPane", app.Tap("Button: Login"));
            return app;
        }

        /// <summary>
        /// The screen shown now.
        /// </summary>
        public string Screen
        {
            get
            {
                lock (screens)
                {
                    while (screens.Count <= typed)
                    {
                        if (ended || !Monitor.Wait(screens, TimeSpan.FromSeconds(30)))
                        {
                            throw new TimeoutException("no screen after " + typed + " lines: " + string.Join("\n", screens) + screen);
                        }
                    }
                    return screens[typed];
                }
            }
        }

        /// <summary>
        /// Types a line and gives the screen that follows.
        /// </summary>
        public string Type(string line)
        {
            _ = Screen;
            process.StandardInput.WriteLine(line);
            typed++;
            return Screen;
        }

        /// <summary>
        /// Taps, or types text into, the first thing on the screen shown as "[N] " + what.
        /// </summary>
        public string Tap(string what, string text = null)
        {
            var number = Regex.Match(Screen, @"\[(\d+)\] " + Regex.Escape(what)).Groups[1].Value;
            Assert.NotEqual("", number);
            return Type(text == null ? number : number + " " + text);
        }

        /// <summary>
        /// Ends the input, which sends the app to sleep and ends it.
        /// </summary>
        public void End()
        {
            process.StandardInput.Close();
            Assert.True(process.WaitForExit(30000));
            Assert.Equal(0, process.ExitCode);
        }

        public SQLiteConnection Database() => new SQLiteConnection(Path.Combine(Home, "Documents", "AndonApp.db3"));
    }
}
