/*
 * Watch finds the mailbox through Autodiscover, opens a streaming subscription for new mail in the
 * Inbox and attaches three handlers. OnNotificationEvent reads each new mail and AddRequest writes
 * it into the Requests list with the settings read back from the form. OnDisconnect reopens the
 * same connection, while OnSubscriptionError only marks and reports. The handlers run on the
 * connection's thread, so the connection marks go through form.Invoke, and Watch must run first
 * because it sets service and form.
 */
using Microsoft.Exchange.WebServices.Data;
using Microsoft.SharePoint.Client;
using System;

namespace ExchangeClient
{
    // Watches a mailbox's Inbox and turns each new mail into an item of the Help Desk site's Requests list.
    public class EmailExchange
    {
        /// <summary>
        /// Read once, when the class is first used, so APPDATA must already be set by then.
        /// </summary>
        private static string LogPath = Environment.GetEnvironmentVariable("APPDATA") + @"\Chronodat\Help Desk Email Sync\Logs";
        public string EmailID = "";
        public string Password = "";

        private ExchangeService service;
        private Form1 form;
        Logger objlog = new Logger();

        public void Watch(Form1 form)
        {
            this.form = form;
            service = new ExchangeService();
            service.Credentials = new WebCredentials(EmailID, Password);
            // Throws when no mailbox is found, before any subscription exists; the caller reports
            // it.
            service.AutodiscoverUrl(EmailID);

            StreamingSubscription subscription = service.SubscribeToStreamingNotifications(new FolderId[] { WellKnownFolderName.Inbox }, EventType.NewMail);
            // The lifetime is in minutes; when it runs out, OnDisconnect is raised.
            StreamingSubscriptionConnection connection = new StreamingSubscriptionConnection(service, 30);
            connection.AddSubscription(subscription);
            // Handlers are attached before Open so the first events are not missed.
            connection.OnNotificationEvent += OnNotificationEvent;
            connection.OnDisconnect += OnDisconnect;
            connection.OnSubscriptionError += OnSubscriptionError;
            connection.Open();

            form.UpdateStatus(DateTime.Now.ToString() + ": Connected to " + EmailID + ". Waiting for new emails.");
            ShowConnected(true);
        }

        private void ShowConnected(bool connected)
        {
            // The marks start hidden and may have no window yet, so they are changed on the form's thread.
            form.Invoke(new Action(delegate
            {
                form.ConnectedEnableStatus(connected);
                form.ConnectedEnableStatusLabel(connected);
                form.DisconnectedEnableStatus(!connected);
                form.DisconnectedEnableStatusLabel(!connected);
            }));
        }

        private void OnNotificationEvent(object sender, NotificationEventArgs args)
        {
            foreach (NotificationEvent notification in args.Events)
            {
                // Each mail is handled on its own, so one failure is logged and the others still
                // become requests.
                try
                {
                    // The cast holds because NewMail, the only type subscribed, arrives as item
                    // events.
                    EmailMessage message = EmailMessage.Bind(service, ((ItemEvent)notification).ItemId);
                    AddRequest(message);
                    form.UpdateStatus(DateTime.Now.ToString() + ": Request created from email of " + message.From.Address + ": " + message.Subject);
                }
                catch (Exception ex)
                {
                    objlog.WriteErrorLog(DateTime.Now.ToString() + ": Create Request Failed. Error: " + ex.Message + ".", LogPath);
                    form.UpdateStatus(DateTime.Now.ToString() + ": Create Request failed. Error: " + ex.Message);
                }
            }
        }

        private void AddRequest(EmailMessage message)
        {
            // Settings are read afresh for each mail. Category and sub-category come from the
            // form's current choice, not from the saved file.
            ConfigureModel objp = form.ReadConfigure();
            using (ClientContext clientContext = Form1.GetClientContext(objp.SPSite, objp.Account, objp.Password, objp.IsWindowsAuth == "True", objp.IsSPOnline == "True"))
            {
                // The sender is Requested For when the site knows the user, else the saved address.
                string requestedFor = objp.Email;
                // Resolving the sender may fail with ServerException, for example for Bob in the
                // tests; the saved address then stays.
                User user = clientContext.Web.EnsureUser(message.From.Address);
                clientContext.Load(user);
                try
                {
                    clientContext.ExecuteQuery();
                    requestedFor = user.Email;
                }
                catch (ServerException)
                {
                }

                // Any failure in creating the item propagates to OnNotificationEvent, which logs
                // it.
                ListItem item = clientContext.Web.Lists.GetByTitle("Requests").AddItem(new ListItemCreationInformation());
                item["Title"] = message.Subject;
                item["Description"] = message.Body.Text;
                item["Category"] = form.CategoryValue;
                item["SubCategory"] = form.SubCategoryValue;
                item["RequestedFor"] = requestedFor;
                item["AssignedTo"] = objp.AssignedToEmail;
                item.Update();
                clientContext.ExecuteQuery();
            }
        }

        private void OnDisconnect(object sender, SubscriptionErrorEventArgs args)
        {
            // The form is marked disconnected before the reopen is tried.
            ShowConnected(false);
            form.UpdateStatus(DateTime.Now.ToString() + ": Disconnected from " + EmailID + ". Reconnecting.");
            try
            {
                ((StreamingSubscriptionConnection)sender).Open();
            }
            catch (Exception ex)
            {
                objlog.WriteErrorLog(DateTime.Now.ToString() + ": Reconnect Failed. Error: " + ex.Message + ".", LogPath);
                form.UpdateStatus(DateTime.Now.ToString() + ": Reconnect failed. Error: " + ex.Message);
                // On failure the form stays marked disconnected and no further reopen is tried.
                return;
            }
            form.UpdateStatus(DateTime.Now.ToString() + ": Connected to " + EmailID + ". Waiting for new emails.");
            ShowConnected(true);
        }

        private void OnSubscriptionError(object sender, SubscriptionErrorEventArgs args)
        {
            // Unlike a disconnect, a subscription error does not try to reopen the connection.
            ShowConnected(false);
            objlog.WriteErrorLog(DateTime.Now.ToString() + ": Subscription Failed. Error: " + args.Exception.Message + ".", LogPath);
            form.UpdateStatus(DateTime.Now.ToString() + ": Subscription failed. Error: " + args.Exception.Message);
        }
    }
}
