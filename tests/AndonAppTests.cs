/*
 * Each test starts the console build as a separate process through ConsoleApp, drives its text
 * screen by tapping numbered items and typing lines, then opens the SQLite file that run left
 * under its home folder to check the stored rows. A ConsoleApp made without a home gets a fresh
 * temporary folder, so tests share a database or saved properties only when one passes another's
 * Home. Expected strings follow TextScreen's printed layout. The last test calls
 * ImageResourceExtension directly, with no process.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;

namespace AndonApp.Tests
{
    public class AndonAppTests
    {
        [Fact]
        public void StartSeedsTheSixButtonsAndOpensLoginPage()
        {
            var app = new ConsoleApp();
            Assert.StartsWith("== AndonApp.LoginPage", app.Screen);
            app.Tap("Entry Username", "ana");
            // With no saved login, a resume keeps the open page.
            Assert.Contains("[1] Entry Username: ana", app.Type("resume"));
            // End closes standard input and asserts a zero exit code, so the rows read next are
            // everything the run stored.
            app.End();

            using var database = app.Database();
            var buttons = database.Query<AndonButtons>("SELECT * FROM andonbuttons ORDER BY Id");
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, buttons.Select(b => b.Id));
            Assert.Equal(new[] { "calidad", "organizativo", "producción", "avería", "cambio", "programado" }, buttons.Select(b => b.ButtonTextL2Big));
            Assert.Equal(new[] { 3, 3, 1, 3, 3, 2 }, buttons.Select(b => b.ButtonColor));
        }

        [Fact]
        public void LoginStoresTheUserAndOpensAlertPane()
        {
            var app = ConsoleApp.LoggedIn();
            var screen = app.Screen;
            Assert.Matches(@"Label: \d\d/\d\d/\d{4} \d\d:\d\d:\d\d\n", screen);
            Assert.Contains("Label: Usuario: ana\n", screen);
            // The file names follow the ButtonColor seeds checked in the first test: colours 3, 3,
            // 1, 3, 3 and 2 give Red, Red, Green, Red, Red and Yellow. So 3 shows red, 1 green and
            // 2 yellow.
            Assert.Equal(new[] { "RedBT.gif", "RedBT.gif", "GreenBT.gif", "RedBT.gif", "RedBT.gif", "YellowBT.gif" },
                Regex.Matches(screen, @"ImageButton: (\S+)").Select(m => m.Groups[1].Value));
            Assert.Contains("Label: paro por\nLabel: calidad\n", screen);
            Assert.Contains("Label: paro\nLabel: organizativo\n", screen);
            Assert.Contains("Label: reportar\nLabel: producción\n", screen);
            Assert.Contains("Label: paro por\nLabel: avería\n", screen);
            Assert.Contains("Label: paro por\nLabel: cambio\n", screen);
            Assert.Contains("Label: paro\nLabel: programado\n", screen);
            app.End();

            using var database = app.Database();
            var user = database.Query<Users>("SELECT * FROM users ORDER BY Id DESC").First();
            Assert.Equal(("ana", "secreto"), (user.Name, user.Password));
        }

        [Fact]
        public void SavedLoginOpensAlertPaneOnStartAndResume()
        {
            var earlier = ConsoleApp.LoggedIn();
            earlier.End();

            // Reusing the earlier Home reuses its database and saved Application properties, so
            // this start finds the login stored by the first run.
            var app = new ConsoleApp(earlier.Home);
            Assert.StartsWith("== AndonApp.AlertPane", app.Screen);
            app.Tap("Button: Lista de botones");
            // With a saved login, a resume reopens AlertPane even when the buttons list is open.
            Assert.StartsWith("== AndonApp.AlertPane", app.Type("resume"));
            app.End();

            // The second start saved the seeds again over the same six rows.
            using var database = app.Database();
            Assert.Equal(6, database.ExecuteScalar<int>("SELECT COUNT(*) FROM andonbuttons"));
        }

        [Fact]
        public void PressingAButtonLogsAnEventThatTheLabelsShow()
        {
            var app = ConsoleApp.LoggedIn();
            var before = DateTime.UtcNow;
            // Typing 4 taps the fourth numbered item. The stored event must then carry
            // ButtonClicked 4 and that button's seeded type, 2.
            var screen = app.Type("4");
            var after = DateTime.UtcNow;
            app.End();

            using var database = app.Database();
            var user = database.Query<Users>("SELECT * FROM users").Single();
            var andonEvent = database.Query<AndonEvents>("SELECT * FROM andonevents").Single();
            Assert.Equal((4, 2, user.Id), (andonEvent.ButtonClicked, andonEvent.ButtonType, andonEvent.UserId));
            // Both bounds are taken in universal time, so a RecDateTime stored as local time would
            // fall outside them by the offset of the TZ zone that ConsoleApp sets.
            Assert.InRange(andonEvent.RecDateTime, before, after);
            var local = TimeZoneInfo.ConvertTimeFromUtc(andonEvent.RecDateTime, TimeZoneInfo.FindSystemTimeZoneById("America/Mexico_City"));
            // The expected hour is converted with the same zone as the process's TZ. Both elapsed
            // values are 0 because the screen is read right after the tap.
            Assert.Contains($"Label: Hora: {local:HH:mm}\nLabel: Horas desde entonces: 0\nLabel: Minutos: 0\n", screen);
        }

        [Fact]
        public void ReloadShowsAColourChangedInTheDatabase()
        {
            var app = ConsoleApp.LoggedIn();
            Assert.Contains("[1] ImageButton: RedBT.gif", app.Screen);
            using (var database = app.Database())
            {
                // A second connection changes the row while the app runs. The screen keeps the red
                // image until Recargar botones makes the page read the buttons again, and colour 1
                // then shows green.
                database.Execute("UPDATE andonbuttons SET ButtonColor = ? WHERE Id = ?", 1, 1);
            }
            Assert.Contains("[1] ImageButton: GreenBT.gif", app.Tap("Button: Recargar botones"));
            app.End();
        }

        [Fact]
        public void ButtonsListShowsTheButtonsAndSaveReturnsToAlertPane()
        {
            var app = ConsoleApp.LoggedIn();
            var screen = app.Tap("Button: Lista de botones");
            Assert.StartsWith("== AndonApp.ButtonsList", screen);
            Assert.Equal(6, Regex.Matches(screen, @"\] Row\n").Count);
            // A row's labels are indented two spaces under that row.
            Assert.Contains("Label: Posición del botón: 4\n  Label: Color del botón: 3\n  Label: Texto 1: paro por\n  Label: Texto 2: avería\n", screen);
            Assert.StartsWith("== AndonApp.AlertPane", app.Tap("Button: Save"));
            app.End();
        }

        [Fact]
        public void UsersListSaveStoresTheSelectedRowsEditsAndOpensMainPage()
        {
            var app = ConsoleApp.LoggedIn();
            Assert.StartsWith("== AndonApp.UsersList", app.Tap("Button: Lista de usuarios"));
            app.Tap("Entry UserName", "bea");
            app.Tap("Row");
            // After the edit to the UserName entry and the row selection, Save must leave a single
            // users row, now named bea.
            Assert.StartsWith("== AndonApp.MainPage", app.Tap("Button: Save"));
            app.End();

            using var database = app.Database();
            Assert.Equal("bea", database.Query<Users>("SELECT * FROM users").Single().Name);
        }

        [Fact]
        public void RemoveAllAsksThenEmptiesTheUsersAndLogsOut()
        {
            var app = ConsoleApp.LoggedIn();
            app.Tap("Button: Lista de usuarios");
            Assert.StartsWith("== Alert: Confirmation", app.Tap("Button: Remove all"));
            Assert.StartsWith("== AndonApp.UsersList", app.Type("Cancel"));
            // This connection stays open while the app runs, and the same connection is read again
            // after the OK answer.
            using var database = app.Database();
            Assert.Equal(1, database.ExecuteScalar<int>("SELECT COUNT(*) FROM users"));

            app.Tap("Button: Remove all");
            Assert.StartsWith("== AndonApp.LoginPage", app.Type("OK"));
            Assert.Equal(0, database.ExecuteScalar<int>("SELECT COUNT(*) FROM users"));
            // With the users removed, neither a resume nor a new start from the same Home leaves
            // LoginPage.
            Assert.StartsWith("== AndonApp.LoginPage", app.Type("resume"));
            app.End();

            var next = new ConsoleApp(app.Home);
            Assert.StartsWith("== AndonApp.LoginPage", next.Screen);
            next.End();
        }

        [Fact]
        public async Task ImageResourceExtensionOpensAResourceOfTheAppsAssembly()
        {
            // The Source is a manifest resource name in the app's assembly, and ProvideValue
            // receives a null service provider.
            var source = (IStreamImageSource)new ImageResourceExtension { Source = "AndonApp.App.xaml" }.ProvideValue(null);
            using (var reader = new StreamReader(await source.GetStreamAsync()))
            {
                Assert.Contains("x:Class=\"AndonApp.App\"", reader.ReadToEnd());
            }
            Assert.Null(new ImageResourceExtension().ProvideValue(null));
        }
    }
}
