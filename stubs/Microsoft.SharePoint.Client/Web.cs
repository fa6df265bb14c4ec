// Part of the stand-in for Microsoft.SharePoint.Client: the site, its lists, items and users (see ClientContext.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Client
{
    public class ClientObject
    {
        internal ClientObject(ClientContext context)
        {
            Context = context;
        }

        internal ClientContext Context { get; private set; }

        // Fills the object from the site when the query that loads it runs.
        internal virtual void Retrieve(XElement web)
        {
        }
    }

    public class Web : ClientObject
    {
        internal Web(ClientContext context) : base(context)
        {
            Lists = new ListCollection(context);
        }

        public string Title { get; private set; }

        public ListCollection Lists { get; private set; }

        /// <summary>
        /// Unlike CSOM, which adds a valid user to the site when the user is missing, this stub
        /// only looks the user up by e-mail and fails when no site user matches.
        /// </summary>
        public User EnsureUser(string logonName)
        {
            return new User(Context, logonName);
        }

        internal override void Retrieve(XElement web)
        {
            Title = (string)web.Attribute("Title");
        }
    }

    public class ListCollection : ClientObject
    {
        internal ListCollection(ClientContext context) : base(context)
        {
        }

        public List GetByTitle(string title)
        {
            List list = new List(Context, title);
            Context.Queries.Add(web => list.Find(web));
            return list;
        }
    }

    public class List : ClientObject
    {
        private readonly string title;

        internal List(ClientContext context, string title) : base(context)
        {
            this.title = title;
        }

        /// <summary>
        /// The query is ignored and every item of the list is returned, whereas CSOM filters the
        /// items by the CAML query's view XML.
        /// </summary>
        public ListItemCollection GetItems(CamlQuery query)
        {
            return new ListItemCollection(Context, this);
        }

        /// <summary>
        /// The creation information is ignored, so folder or URL settings that CSOM would apply
        /// have no effect in this stub.
        /// </summary>
        public ListItem AddItem(ListItemCreationInformation parameters)
        {
            return new ListItem(Context, this, null);
        }

        internal XElement Find(XElement web)
        {
            XElement list = web.Elements("List").FirstOrDefault(l => (string)l.Attribute("Title") == title);
            if (list == null)
            {
                throw new ServerException("List '" + title + "' does not exist at site.");
            }
            return list;
        }
    }

    public class CamlQuery
    {
        public static CamlQuery CreateAllItemsQuery()
        {
            return new CamlQuery();
        }
    }

    public class ListItemCreationInformation
    {
    }

    public class ListItemCollection : ClientObject, IEnumerable<ListItem>
    {
        private readonly List list;
        private List<ListItem> items = new List<ListItem>();

        internal ListItemCollection(ClientContext context, List list) : base(context)
        {
            this.list = list;
        }

        internal override void Retrieve(XElement web)
        {
            items = list.Find(web).Elements("Item").Select(item => new ListItem(Context, list, item)).ToList();
        }

        public IEnumerator<ListItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ListItem : ClientObject
    {
        private static readonly Regex Lookup = new Regex(@"^(\d+);#");
        private readonly List list;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal ListItem(ClientContext context, List list, XElement item) : base(context)
        {
            this.list = list;
            if (item != null)
            {
                foreach (XAttribute field in item.Attributes())
                {
                    Match lookup = Lookup.Match(field.Value);
                    if (field.Name == "ID")
                    {
                        values["ID"] = int.Parse(field.Value);
                    }
                    else if (lookup.Success)
                    {
                        values[field.Name.LocalName] = new FieldLookupValue { LookupId = int.Parse(lookup.Groups[1].Value) };
                    }
                    else
                    {
                        values[field.Name.LocalName] = field.Value;
                    }
                }
            }
        }

        public int Id
        {
            get { return (int)values["ID"]; }
        }

        // An empty field reads as null.
        public object this[string fieldName]
        {
            get
            {
                object value;
                values.TryGetValue(fieldName, out value);
                return value;
            }
            set
            {
                values[fieldName] = value;
            }
        }

        // Adds the new item to its list with the next free ID.
        public void Update()
        {
            // Unlike CSOM, which saves changes to an item that already exists, this stub always
            // appends a new item, even for an item read from the list.
            Context.Queries.Add(web =>
            {
                XElement items = list.Find(web);
                values["ID"] = items.Elements("Item").Select(item => (int)item.Attribute("ID")).DefaultIfEmpty(0).Max() + 1;
                XElement added = new XElement("Item");
                foreach (KeyValuePair<string, object> field in values)
                {
                    added.SetAttributeValue(field.Key, field.Value);
                }
                items.Add(added);
                Context.Changed = true;
            });
        }
    }

    public class FieldLookupValue
    {
        public int LookupId { get; set; }
    }

    // A user of the site: an item of its "User Information List", found by its e-mail address.
    public class User : ClientObject
    {
        private readonly string logonName;

        internal User(ClientContext context, string logonName) : base(context)
        {
            this.logonName = logonName;
        }

        public string Email { get; private set; }

        internal override void Retrieve(XElement web)
        {
            ListItemCollection users = new ListItemCollection(Context, new List(Context, "User Information List"));
            users.Retrieve(web);
            ListItem user = users.FirstOrDefault(item => string.Equals((string)item["EMail"], logonName, StringComparison.OrdinalIgnoreCase));
            if (user == null)
            {
                throw new ServerException("The specified user " + logonName + " could not be found.");
            }
            Email = (string)user["EMail"];
        }
    }
}
