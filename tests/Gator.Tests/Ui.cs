using System;
using GatorIButton;
using Select;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Gator.Tests
{
    /// <summary>
    /// Runs a test body on its own STA thread, closes every message box it raises (recording the
    /// texts), and gives access to the private members of the program's form.
    /// </summary>
    public static class Ui
    {
        public static readonly List<string> Messages = new List<string>();

        static Ui()
        {
            string home = Path.Combine(Path.GetTempPath(), "select-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
        }

        public static void Run(Action body)
        {
            Exception failure = null;
            lock (Messages)
                Messages.Clear();
            Thread thread = new Thread(() =>
            {
                System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };
                closer.Tick += (s, e) => closeMessageBoxes();
                closer.Start();
                try { body(); }
                catch (Exception ex) { failure = ex; }
                finally
                {
                    closer.Stop();
                    disposeStarted();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
                throw new Exception(failure.Message + Environment.NewLine + "Messages: " + string.Join(Environment.NewLine, Messages), failure);
        }

        private static void closeMessageBoxes()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    lock (Messages)
                        Messages.Add(string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)) + form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form));
                    form.Close();
                }
            }
        }

        [ThreadStatic]
        private static List<Main> started;

        /// <summary>
        /// Disposes the windows a test started, their tool strip hosts first: under Mono a host
        /// left to the finalizer crashes the runner when it exits.
        /// </summary>
        private static void disposeStarted()
        {
            foreach (Main main in started ?? new List<Main>())
            {
                foreach (ToolStripControlHost host in Get<StatusStrip>(main, "statusStripMain").Items.OfType<ToolStripControlHost>().ToList())
                    host.Dispose();
                main.Dispose();
            }
            started = null;
        }

        /// <summary>
        /// Builds the main window as the program starts it, constructor then Load, and forgets the
        /// messages of the start. A level other than None is set at the end of Load, as a start
        /// with a licensed key sets it.
        /// </summary>
        public static Main Start(PCSoftwareAuthorization.SOFTWARE_LEVELS level = PCSoftwareAuthorization.SOFTWARE_LEVELS.None)
        {
            Main main = new Main();
            if (level != PCSoftwareAuthorization.SOFTWARE_LEVELS.None)
                main.Load += (sender, e) => main.setLevelSpecifics(level);
            (started = started ?? new List<Main>()).Add(main);
            main.Show();
            Application.DoEvents();
            lock (Messages)
                Messages.Clear();
            return main;
        }

        public static T Get<T>(object target, string name)
        {
            Type type = target.GetType();
            FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            if (field != null)
                return (T)field.GetValue(target);
            return (T)type.GetProperty(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length);
            try { return method.Invoke(target, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }
    }
}
