using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Gives each test its own ApplicationData folder (XDG_CONFIG_HOME under Mono) and working
    /// folder, both removed afterwards.
    /// </summary>
    public class TestFolder : IDisposable
    {
        /// <summary>
        /// LocalApplicationData, where Mono keeps the user's settings, for the whole run.
        /// </summary>
        protected static readonly string DataHome = Path.Combine(Path.GetTempPath(), "enterprise-tests-data-" + Guid.NewGuid().ToString("N"));

        static TestFolder()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
        }

        protected readonly string Root = Path.Combine(Path.GetTempPath(), "enterprise-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string previousDirectory = Environment.CurrentDirectory;

        public TestFolder()
        {
            Directory.CreateDirectory(Path.Combine(Root, "work"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "appdata"));
            Environment.CurrentDirectory = Path.Combine(Root, "work");
        }

        public virtual void Dispose()
        {
            Environment.CurrentDirectory = previousDirectory;
            Directory.Delete(Root, true);
        }

        /// <summary>
        /// Runs the action, from inside the window loop, on the first open window that matches.
        /// </summary>
        public static void WhenOpen(Func<Form, bool> match, Action<Form> action)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(match);
                if (form == null)
                    return;
                timer.Stop();
                timer.Dispose();
                action(form);
            };
            timer.Start();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
