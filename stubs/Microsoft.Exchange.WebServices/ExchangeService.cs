// Stand-in for the EWS Managed API (namespace Microsoft.Exchange.WebServices.Data), which NuGet does not
// serve; no Exchange server can be had here. It holds only the members that the project calls.
// A mailbox is a folder: the mailbox of ADDRESS is EXCHANGE_STUB_DIR/ADDRESS, its Inbox the folder
// Inbox inside it, one .eml file per message. The password is taken as given: the sign-in is not rebuilt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using MimeKit;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum WellKnownFolderName
    {
        Inbox
    }

    public enum EventType
    {
        NewMail
    }

    public class WebCredentials
    {
        public WebCredentials(string username, string password)
        {
        }
    }

    public class AutodiscoverLocalException : Exception
    {
        internal AutodiscoverLocalException(string message) : base(message)
        {
        }
    }

    public class FolderId
    {
        private FolderId(WellKnownFolderName folderName)
        {
            FolderName = folderName;
        }

        internal WellKnownFolderName FolderName { get; private set; }

        public static implicit operator FolderId(WellKnownFolderName folderName)
        {
            return new FolderId(folderName);
        }
    }

    public class ExchangeService
    {
        internal string Mailbox;

        public WebCredentials Credentials { get; set; }

        // Finds the mailbox of the address; an address with no mailbox folder fails, as Autodiscover does.
        public void AutodiscoverUrl(string emailAddress)
        {
            string mailbox = Path.Combine(Environment.GetEnvironmentVariable("EXCHANGE_STUB_DIR"), emailAddress);
            if (!Directory.Exists(mailbox))
            {
                throw new AutodiscoverLocalException("The Autodiscover service couldn't be located.");
            }
            Mailbox = mailbox;
        }

        public StreamingSubscription SubscribeToStreamingNotifications(IEnumerable<FolderId> folderIds, params EventType[] eventTypes)
        {
            return new StreamingSubscription(folderIds.Select(folder => Path.Combine(Mailbox, folder.FolderName.ToString())).ToList());
        }
    }

    public class StreamingSubscription
    {
        internal StreamingSubscription(List<string> folders)
        {
            Folders = folders;
        }

        internal List<string> Folders { get; private set; }
    }

    public delegate void NotificationEventDelegate(object sender, NotificationEventArgs args);

    public delegate void SubscriptionErrorDelegate(object sender, SubscriptionErrorEventArgs args);

    public class NotificationEventArgs : EventArgs
    {
        internal NotificationEventArgs(IEnumerable<NotificationEvent> events)
        {
            Events = events;
        }

        public IEnumerable<NotificationEvent> Events { get; private set; }
    }

    public class SubscriptionErrorEventArgs : EventArgs
    {
        internal SubscriptionErrorEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }

    public class NotificationEvent
    {
    }

    // A NewMail event.
    public class ItemEvent : NotificationEvent
    {
        internal ItemEvent(ItemId itemId)
        {
            ItemId = itemId;
        }

        public ItemId ItemId { get; private set; }
    }

    // A message's id is the path of its file.
    public class ItemId
    {
        internal ItemId(string uniqueId)
        {
            UniqueId = uniqueId;
        }

        internal string UniqueId { get; private set; }
    }

    // Watches the subscribed folders on a background thread and raises a NewMail event for each message
    // file that arrives after Open. When its lifetime (in minutes) runs out it closes and raises
    // OnDisconnect, as the server does; a folder that can no longer be read raises OnSubscriptionError.
    public class StreamingSubscriptionConnection
    {
        private readonly int lifetime;
        private readonly List<StreamingSubscription> subscriptions = new List<StreamingSubscription>();

        public StreamingSubscriptionConnection(ExchangeService service, int lifetime)
        {
            this.lifetime = lifetime;
        }

        public event NotificationEventDelegate OnNotificationEvent;

        public event SubscriptionErrorDelegate OnDisconnect;

        public event SubscriptionErrorDelegate OnSubscriptionError;

        public void AddSubscription(StreamingSubscription subscription)
        {
            subscriptions.Add(subscription);
        }

        public void Open()
        {
            HashSet<string> known = new HashSet<string>(subscriptions.SelectMany(Messages));
            Thread listener = new Thread(() => Listen(known));
            listener.IsBackground = true;
            listener.Start();
        }

        private static IEnumerable<string> Messages(StreamingSubscription subscription)
        {
            return subscription.Folders.SelectMany(folder => Directory.GetFiles(folder, "*.eml"));
        }

        private void Listen(HashSet<string> known)
        {
            DateTime end = DateTime.Now.AddMinutes(lifetime);
            while (DateTime.Now < end)
            {
                Thread.Sleep(500);
                foreach (StreamingSubscription subscription in subscriptions)
                {
                    List<NotificationEvent> arrived;
                    try
                    {
                        arrived = Messages(subscription).Where(known.Add).Select(file => (NotificationEvent)new ItemEvent(new ItemId(file))).ToList();
                    }
                    catch (IOException ex)
                    {
                        if (OnSubscriptionError != null)
                        {
                            OnSubscriptionError(this, new SubscriptionErrorEventArgs(ex));
                        }
                        return;
                    }
                    if (arrived.Count > 0 && OnNotificationEvent != null)
                    {
                        OnNotificationEvent(this, new NotificationEventArgs(arrived));
                    }
                }
            }
            if (OnDisconnect != null)
            {
                OnDisconnect(this, new SubscriptionErrorEventArgs(null));
            }
        }
    }

    public class EmailAddress
    {
        internal EmailAddress(string address)
        {
            Address = address;
        }

        public string Address { get; private set; }
    }

    public class MessageBody
    {
        internal MessageBody(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }

    public class EmailMessage
    {
        public string Subject { get; private set; }

        public EmailAddress From { get; private set; }

        public MessageBody Body { get; private set; }

        // Reads the message file with MimeKit.
        public static EmailMessage Bind(ExchangeService service, ItemId id)
        {
            MimeMessage mime = MimeMessage.Load(id.UniqueId);
            EmailMessage message = new EmailMessage();
            message.Subject = mime.Subject;
            message.From = new EmailAddress(mime.From.Mailboxes.First().Address);
            message.Body = new MessageBody(mime.TextBody ?? mime.HtmlBody);
            return message;
        }
    }
}
