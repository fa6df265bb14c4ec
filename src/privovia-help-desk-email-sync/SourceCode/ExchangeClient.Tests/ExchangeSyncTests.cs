/*
 * Tests the path from a new Inbox mail to an item of the site's Requests list. Each test gets a
 * form with the SharePoint settings filled in and connected, drops .eml files into a mailbox
 * folder of its own, then waits for the form's log and the site XML file to show the result. It
 * also checks two failures: an Inbox folder that vanishes leaves the form marked disconnected and
 * logged, and a reconnect that fails is logged while the program goes on. A last test checks that
 * an empty user name, or an address with no mailbox folder, never shows the form as connected.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Exchange.WebServices.Data;
using Xunit;

namespace ExchangeClient.Tests
{
    public class ExchangeSyncTests
    {
        // Each test has a mailbox of its own, so that a watch left from another test never sees its mails.
        private readonly string mailbox = Guid.NewGuid().ToString("N") + "@example.com";

        /// <summary>
        /// Connects SharePoint first, which fills the category lists, so requests get the first
        /// category and sub-category (Hardware, Printer) without a choice being made. It then sets
        /// the default Requested For and Assigned To addresses and the Exchange credentials.
        /// </summary>
        private static Form1 FilledForm(string exchangeUser)
        {
            Form1 form = Harness.NewForm();
            Harness.FillSharePoint(form);
            Harness.Call(form, "btnSharePointConnect_Click");
            Harness.Get<TextBox>(form, "txtRequestedFor").Text = "desk@example.com";
            Harness.Get<TextBox>(form, "txtAssignedTo").Text = "agent@example.com";
            Harness.Get<TextBox>(form, "txtExchangeUser").Text = exchangeUser;
            Harness.Get<TextBox>(form, "txtExchangePwd").Text = "secret";
            return form;
        }

        /// <summary>
        /// Writes the message outside the Inbox and moves it in under an .eml name. The watch polls
        /// for *.eml files, so it never reads a half-written file. The From header carries a
        /// display name, so the request must keep only the address.
        /// </summary>
        private void Deliver(string from, string subject, string body)
        {
            string inbox = Path.Combine(Harness.Mailboxes, mailbox, "Inbox");
            string file = Path.Combine(Harness.Mailboxes, Guid.NewGuid().ToString("N"));
            File.WriteAllText(file, "From: " + from + "\r\nTo: " + mailbox + "\r\nSubject: " + subject + "\r\nContent-Type: text/plain\r\n\r\n" + body + "\r\n");
            File.Move(file, Path.Combine(inbox, Path.GetFileName(file) + ".eml"));
        }

        /// <summary>
        /// Reads the site XML file again on each call, so items written since the last call are
        /// seen. Single fails the test if the Requests list is missing or doubled.
        /// </summary>
        private static XElement[] Requests()
        {
            return XDocument.Load(Harness.SiteFile).Root.Elements("List").Single(l => (string)l.Attribute("Title") == "Requests").Elements("Item").ToArray();
        }

        [Fact]
        public void EachNewMailBecomesARequest()
        {
            // The mailbox folder must exist before connecting, or the Autodiscover lookup fails.
            Directory.CreateDirectory(Path.Combine(Harness.Mailboxes, mailbox, "Inbox"));
            using (Form1 form = FilledForm(mailbox))
            {
                // No message box shown means the connect succeeded.
                Assert.Empty(Harness.Call(form, "btnExchangeConnect_Click"));
                Assert.True(Harness.Get<Label>(form, "lbl_Connected").Visible);

                Deliver("Ann Lee <ann@example.com>", "Printer is jammed", "Paper is stuck in tray 2.");
                Deliver("Bob Stone <bob@elsewhere.example>", "Cannot sign in", "My password expired.");
                TextBox log = Harness.Get<TextBox>(form, "textBoxTx");
                // Both mails must become requests within WaitFor's ten seconds; if not, the whole
                // log is shown as the failure message.
                Assert.True(Harness.WaitFor(() => log.Lines.Count(l => l.Contains("Request created")) == 2), log.Text);

                // Ann is in the User Information List, so RequestedFor is her address rather than
                // the default. Description is trimmed because Deliver ends the body with a line
                // break.
                XElement known = Requests().Single(r => (string)r.Attribute("Title") == "Printer is jammed");
                Assert.Equal(new[] { "Paper is stuck in tray 2.", "1;#Hardware", "1;#Printer", "ann@example.com", "agent@example.com" },
                    new[] { "Description", "Category", "SubCategory", "RequestedFor", "AssignedTo" }.Select(f => ((string)known.Attribute(f) ?? "").Trim()));
                // Bob is unknown to the site, so the saved default address is used instead.
                XElement stranger = Requests().Single(r => (string)r.Attribute("Title") == "Cannot sign in");
                Assert.Equal("desk@example.com", (string)stranger.Attribute("RequestedFor"));
                // IDs are sorted because both mails may be handled in either order.
                Assert.Equal(new[] { 1, 2 }, Requests().Select(r => (int)r.Attribute("ID")).OrderBy(id => id));
                Assert.Contains("Request created from email of bob@elsewhere.example: Cannot sign in", log.Text);
            }
        }

        [Fact]
        public void AnInboxThatCanNoLongerBeReadShowsDisconnected()
        {
            // Deleting this folder makes the next poll's file listing throw, and that raises
            // OnSubscriptionError.
            string inbox = Path.Combine(Harness.Mailboxes, mailbox, "Inbox");
            Directory.CreateDirectory(inbox);
            using (Form1 form = FilledForm(mailbox))
            {
                Harness.Call(form, "btnExchangeConnect_Click");
                Directory.Delete(inbox);

                Assert.True(Harness.WaitFor(() => Harness.Get<TextBox>(form, "textBoxTx").Text.Contains("Subscription failed.")));
                Assert.True(Harness.Get<Label>(form, "lblDisconnected").Visible);
                Assert.False(Harness.Get<Label>(form, "lbl_Connected").Visible);
                Assert.Contains("Subscription Failed. Error: ", File.ReadAllText(Harness.ErrorLog));

                // A dropped connection that can't be reopened is logged, and the program goes on.
                ExchangeService service = new ExchangeService();
                // The mailbox folder still exists, so Autodiscover succeeds even though its Inbox
                // is gone.
                service.AutodiscoverUrl(mailbox);
                StreamingSubscriptionConnection connection = new StreamingSubscriptionConnection(service, 30);
                // The subscription records the missing Inbox path, so reopening the connection
                // throws at once.
                connection.AddSubscription(service.SubscribeToStreamingNotifications(new FolderId[] { WellKnownFolderName.Inbox }, EventType.NewMail));
                EmailExchange watch = new EmailExchange { EmailID = mailbox };
                // Watch is not called here, so the private form field is set by reflection to give
                // the handler a form to report to.
                typeof(EmailExchange).GetField("form", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(watch, form);
                // The handler casts the sender to the connection and reopens it; the null args are
                // never read.
                typeof(EmailExchange).GetMethod("OnDisconnect", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(watch, new object[] { connection, null });
                Assert.Contains("Reconnect failed.", Harness.Get<TextBox>(form, "textBoxTx").Text);
                Assert.True(Harness.Get<Label>(form, "lblDisconnected").Visible);
                Assert.Contains("Reconnect Failed. Error: ", File.ReadAllText(Harness.ErrorLog));
            }
        }

        [Fact]
        public void ConnectWithAnEmptyFieldOrNoMailboxStartsNoWatch()
        {
            using (Form1 form = FilledForm(""))
            {
                // An empty user name is refused by a message box before any connect is tried.
                Assert.Equal(new[] { "Enter Exchamge UserName/Account Name!" }, Harness.Call(form, "btnExchangeConnect_Click"));

                Harness.Get<TextBox>(form, "txtExchangeUser").Text = mailbox;
                // This test never created the mailbox folder, so Autodiscover throws. The error
                // goes to the status log and the error log, not to a message box.
                Assert.Empty(Harness.Call(form, "btnExchangeConnect_Click"));
                Assert.Contains("Connection failed.", Harness.Get<TextBox>(form, "textBoxTx").Text);
                Assert.False(Harness.Get<Label>(form, "lbl_Connected").Visible);
                Assert.Contains("Exchange Connection Failed Error: The Autodiscover service couldn't be located.", File.ReadAllText(Harness.ErrorLog));
            }
        }
    }
}
