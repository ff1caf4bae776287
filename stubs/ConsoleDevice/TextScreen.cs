// Stand-in for the phone's screen and its Xamarin.Forms renderer: prints the current page and
// takes taps, typing, alert answers, sleep and resume from standard input.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ConsoleDevice
{
    public static class TextScreen
    {
        static PlatformServices services;
        static Application app;
        static Page page;
        static AlertArguments alert;
        // What the last print numbered, each with what a line "N text" does to it.
        static readonly List<Action<string>> targets = new List<Action<string>>();

        public static void Init()
        {
            Device.PlatformServices = services = new PlatformServices();
            SynchronizationContext.SetSynchronizationContext(new MainThreadContext());
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            DependencyService.Register<IDeserializer, PropertiesStore>();
        }

        /// <summary>
        /// Shows the application's pages until the end of input, which sends it to sleep.
        /// </summary>
        public static void LoadApplication(Application application)
        {
            app = application;
            MessagingCenter.Subscribe<Page, AlertArguments>(app, Page.AlertSignalName, (sender, arguments) => alert = arguments);
            app.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                {
                    Show(app.MainPage);
                }
            };
            Show(app.MainPage);
            app.SendStart();
            while (true)
            {
                Settle();
                Print();
                var read = Task.Run(Console.ReadLine);
                while (!read.Wait(10))
                {
                    services.RunDue();
                }
                if (read.Result == null)
                {
                    break;
                }
                Handle(read.Result.Trim());
            }
            app.SendSleep();
            services.RunDue();
        }

        static void Show(Page next)
        {
            page?.SendDisappearing();
            page = next;
            page.IsPlatformEnabled = true;
            page.SendAppearing();
        }

        // Lets the timers tick and the queued work run, as a screen does between two frames.
        static void Settle()
        {
            var until = DateTime.UtcNow.AddMilliseconds(100);
            while (DateTime.UtcNow < until)
            {
                services.RunDue();
                Thread.Sleep(5);
            }
        }

        static void Handle(string line)
        {
            if (alert != null)
            {
                var answered = alert;
                if (line == answered.Accept || line == answered.Cancel)
                {
                    alert = null;
                    answered.SetResult(line == answered.Accept);
                }
                return;
            }
            if (line == "sleep")
            {
                app.SendSleep();
                return;
            }
            if (line == "resume")
            {
                app.SendResume();
                return;
            }
            var words = line.Split(new[] { ' ' }, 2);
            if (int.TryParse(words[0], out var number) && number >= 1 && number <= targets.Count)
            {
                targets[number - 1](words.Length > 1 ? words[1] : "");
            }
            else if (line != "")
            {
                Console.WriteLine("? type N to tap, N text to type, sleep or resume");
            }
        }

        static void Print()
        {
            targets.Clear();
            if (alert != null)
            {
                Console.WriteLine("== Alert: " + alert.Title);
                Console.WriteLine(alert.Message);
                Console.WriteLine("Answer: " + string.Join(" / ", alert.Accept, alert.Cancel));
            }
            else
            {
                Console.WriteLine("== " + page.GetType().FullName);
                Print(page, "");
            }
            // An empty line ends each screen.
            Console.WriteLine();
        }

        static void Print(Element element, string indent)
        {
            // Only labels, entries, buttons, image buttons and list rows get a line or a number
            // here. Any other view shows only through its logical children, and an image button
            // only by its file name, where a phone would draw each of them.
            switch (element)
            {
                case Label label:
                    Console.WriteLine(indent + "Label: " + label.Text);
                    break;
                case Entry entry:
                    Console.WriteLine(indent + Number(text => entry.Text = text) + "Entry " + entry.Placeholder + ": " + entry.Text);
                    break;
                case Button button:
                    Console.WriteLine(indent + Number(_ => button.SendClicked()) + "Button: " + button.Text);
                    break;
                case ImageButton imageButton:
                    Console.WriteLine(indent + Number(_ => imageButton.SendClicked()) + "ImageButton: " + (imageButton.Source as FileImageSource)?.File);
                    break;
                case ListView listView:
                    foreach (var cell in listView.TemplatedItems)
                    {
                        // Typing a row's number only sets SelectedItem, which raises ItemSelected.
                        // A tap on a phone's ListView also raises ItemTapped, which this stub
                        // never does.
                        Console.WriteLine(indent + Number(_ => listView.SelectedItem = cell.BindingContext) + "Row");
                        // A cell that is not a ViewCell, such as a TextCell, fails this cast and
                        // throws, where Forms would draw it.
                        Print(((ViewCell)cell).View, indent + "  ");
                    }
                    return;
            }
            foreach (var child in element.LogicalChildren)
            {
                Print(child, indent);
            }
        }

        static string Number(Action<string> target)
        {
            targets.Add(target);
            return "[" + targets.Count + "] ";
        }
    }
}
