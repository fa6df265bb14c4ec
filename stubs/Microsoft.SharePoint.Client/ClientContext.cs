// Stand-in for the SharePoint client object model (namespace Microsoft.SharePoint.Client), which NuGet
// does not serve; no SharePoint server can be had here. It holds only the members that the project calls.
// A site is a file: the site at http(s)://HOST/PATH is SHAREPOINT_STUB_DIR/HOST/PATH.xml, holding
// <Web Title="..."> with one <List Title="..."> per list and one <Item ID="..." Field="value" .../> per item.
// As with the server, the queries wait until ExecuteQuery, which reads the file and writes it back when
// items were added. The credentials are taken as given: the sign-in is not rebuilt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Client
{
    public class ClientContext : IDisposable
    {
        private readonly string siteFile;
        internal readonly List<Action<XElement>> Queries = new List<Action<XElement>>();
        internal bool Changed;

        public ClientContext(string webFullUrl)
        {
            Uri url = new Uri(webFullUrl);
            siteFile = Path.Combine(Environment.GetEnvironmentVariable("SHAREPOINT_STUB_DIR"), url.Host, url.LocalPath.Trim('/') + ".xml");
            Web = new Web(this);
        }

        public ICredentials Credentials { get; set; }

        public Web Web { get; private set; }

        public void Load(ClientObject clientObject)
        {
            Queries.Add(clientObject.Retrieve);
        }

        public void ExecuteQuery()
        {
            List<Action<XElement>> batch = new List<Action<XElement>>(Queries);
            Queries.Clear();
            if (!System.IO.File.Exists(siteFile))
            {
                throw new WebException("The remote server returned an error: (404) Not Found.", WebExceptionStatus.ProtocolError);
            }
            XDocument site = XDocument.Load(siteFile);
            Changed = false;
            foreach (Action<XElement> query in batch)
            {
                query(site.Root);
            }
            if (Changed)
            {
                site.Save(siteFile);
            }
        }

        public void Dispose()
        {
        }
    }

    public class ServerException : Exception
    {
        internal ServerException(string message) : base(message)
        {
        }
    }

    public class SharePointOnlineCredentials : ICredentials
    {
        private readonly NetworkCredential credential;

        public SharePointOnlineCredentials(string username, System.Security.SecureString password)
        {
            credential = new NetworkCredential(username, password);
        }

        public NetworkCredential GetCredential(Uri uri, string authType)
        {
            return credential;
        }
    }
}
