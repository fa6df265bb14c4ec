/*
 * Shared setup for the form tests. A static constructor points APPDATA and the two folder
 * variables at fresh temporary folders, and NewForm removes saved settings and the error log and
 * writes a small site XML. Get, Call and WaitFor reach the form's private controls and handlers by
 * reflection and pump its messages. Parallel test runs are switched off for the assembly, since
 * every test shares these folders, environment variables and Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ExchangeClient.Tests
{
    // Form1 without its Load event, so that the tests of the jobs begin behind the licence check.
    public class FormBehindLicence : Form1
    {
        /// <summary>
        /// Not calling base.OnLoad keeps the Load event from being raised, so nothing attached to
        /// it runs.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
        }
    }

    // APPDATA, SHAREPOINT_STUB_DIR and EXCHANGE_STUB_DIR point at temporary folders for the whole run.
    public static class Harness
    {
        /// <summary>
        /// The trailing slash matters because SettingsFile and ErrorLog are joined by plain
        /// concatenation with a backslash-led suffix. This is the same way EmailExchange builds its
        /// log path from APPDATA, so both name the same file.
        /// </summary>
        public static readonly string AppData = NewFolder("appdata") + "/";
        public static readonly string Sites = NewFolder("sites");
        public static readonly string Mailboxes = NewFolder("mailboxes");
        public static readonly string SettingsFile = AppData + @"\Chronodat\Help Desk Email Sync\HelpDeskSyncEmaildata.bin";
        public static readonly string ErrorLog = Path.Combine(AppData + @"\Chronodat\Help Desk Email Sync\Logs", "ErrorLog.txt");

        /// <summary>
        /// Static field initialisers run before this body, so the folders exist before the
        /// variables name them. The variables must be set before the form or EmailExchange first
        /// read APPDATA.
        /// </summary>
        static Harness()
        {
            Environment.SetEnvironmentVariable("APPDATA", AppData);
            Environment.SetEnvironmentVariable("SHAREPOINT_STUB_DIR", Sites);
            Environment.SetEnvironmentVariable("EXCHANGE_STUB_DIR", Mailboxes);
        }

        private static string NewFolder(string name)
        {
            // Each folder gets its own GUID parent, so no two runs share files.
            string folder = Path.Combine(Path.GetTempPath(), "helpdesk-sync-tests-" + Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        // A shown form with no saved settings, no error log and the site http://helpdesk/sites/hd.
        public static FormBehindLicence NewForm()
        {
            // Removing settings and log makes every form start as on a first run, and lets a test
            // find only its own errors in the log.
            System.IO.File.Delete(SettingsFile);
            System.IO.File.Delete(ErrorLog);
            Directory.CreateDirectory(Path.Combine(Sites, "helpdesk", "sites"));
            // Lookup values take the form "ID;#Title", and Ann Lee is the only user the site
            // knows.
            System.IO.File.WriteAllText(SiteFile, @"<Web Title='IT Help Desk'>
  <List Title='Categories'><Item ID='1' Title='Hardware'/><Item ID='2' Title='Software'/></List>
  <List Title='SubCategories'><Item ID='1' Title='Printer' Category='1;#Hardware'/><Item ID='2' Title='Laptop' Category='1;#Hardware'/><Item ID='3' Title='Email' Category='2;#Software'/></List>
  <List Title='Requests'/>
  <List Title='User Information List'><Item ID='7' Title='Ann Lee' EMail='ann@example.com'/></List>
</Web>");
            FormBehindLicence form = new FormBehindLicence();
            form.Show();
            return form;
        }

        public static string SiteFile
        {
            get { return Path.Combine(Sites, "helpdesk", "sites", "hd.xml"); }
        }

        /// <summary>
        /// BinaryFormatter runs the model's OnDeserialized step, so the passwords come back
        /// decrypted.
        /// </summary>
        public static ConfigureModel Saved()
        {
            using (Stream stream = System.IO.File.OpenRead(SettingsFile))
            {
                return (ConfigureModel)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(stream);
            }
        }

        public static T Get<T>(Form1 form, string name)
        {
            // Looked up on Form1, not the runtime type, so it also works for FormBehindLicence.
            return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        public static void FillSharePoint(Form1 form)
        {
            Get<TextBox>(form, "txtSiteUrl").Text = "http://helpdesk/sites/hd";
            Get<TextBox>(form, "txtAccount").Text = "agent";
            Get<TextBox>(form, "txtPassword").Text = "secret";
        }

        // Calls a private method of Form1 as its event would, and returns the texts of the message boxes it showed, closing each.
        public static List<string> Call(Form1 form, string method)
        {
            List<string> shown = new List<string>();
            // The handler blocks while a modal message box is open; this timer still ticks on the
            // UI thread inside that box's message loop and closes it.
            Timer closer = new Timer();
            closer.Interval = 50;
            closer.Tick += delegate
            {
                // The list is copied first because closing a form removes it from OpenForms during
                // the loop.
                foreach (Form open in new List<Form>(Application.OpenForms.Cast<Form>()))
                {
                    // Only message-box forms have a msgbox_text field; other forms are left open.
                    FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (text != null)
                    {
                        shown.Add((string)text.GetValue(open));
                        open.Close();
                    }
                }
            };
            closer.Start();
            MethodInfo handler = typeof(Form1).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
            // Event handlers get (null, EventArgs.Empty); methods without parameters get none.
            handler.Invoke(form, handler.GetParameters().Length == 0 ? null : new object[] { null, EventArgs.Empty });
            closer.Stop();
            return shown;
        }

        // Pumps the form's messages until the condition holds, for at most ten seconds.
        public static bool WaitFor(Func<bool> condition)
        {
            // The condition is checked once more after the loop, so one that turns true right at
            // the deadline still passes.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return condition();
        }
    }
}
