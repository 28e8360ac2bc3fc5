// Stand-in for the Lync client SDK (Microsoft.Lync.Model), which talks to a running Lync client.
// The client's state is a plain text file named by the environment variable LYNC_CONTACTS: one
// contact a line, tab-separated: sip URI, availability number, activity text, work phone and,
// once published, a personal note. The first line is the signed-in user (Self).
namespace Microsoft.Lync.Model
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;

    public class LyncClient
    {
        private static readonly object sync = new object();
        private static LyncClient current;

        private readonly string path;
        private volatile bool alive = true;

        private LyncClient(string path)
        {
            this.path = path;
            ContactManager = new ContactManager(path);
            string selfUri = ReadContacts(new List<Contact>());
            if (selfUri == null)
                throw new InvalidOperationException("The contacts file " + path + " holds no signed-in user.");
            Self = new Self(this, ContactManager.Contacts[selfUri]);
            new Thread(Poll) { IsBackground = true }.Start();
        }

        public ContactManager ContactManager { get; private set; }

        public Self Self { get; private set; }

        /// <summary>
        /// The client of the file that LYNC_CONTACTS names; throws when no client can be reached.
        /// </summary>
        public static LyncClient GetClient()
        {
            string path = Environment.GetEnvironmentVariable("LYNC_CONTACTS");
            if (string.IsNullOrEmpty(path))
                throw new InvalidOperationException("No Lync client is running: LYNC_CONTACTS does not name a contacts file.");
            if (!File.Exists(path))
                throw new InvalidOperationException("No Lync client is running: the contacts file " + path + " does not exist.");
            lock (sync)
            {
                if (current == null || current.path != path)
                {
                    if (current != null) current.alive = false;
                    current = new LyncClient(path);
                }
                return current;
            }
        }

        /// <summary>
        /// Reads the file: adds the contacts not known yet and updates the lines of known ones,
        /// collecting those whose line changed. Returns the first URI, the signed-in user's.
        /// </summary>
        private string ReadContacts(List<Contact> changed)
        {
            string firstUri = null;
            lock (ContactManager.Contacts)
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    if (line.Trim().Length == 0) continue;
                    Contact contact;
                    string uri = line.Split('\t')[0];
                    firstUri = firstUri ?? uri;
                    if (!ContactManager.Contacts.TryGetValue(uri, out contact))
                        ContactManager.Contacts.Add(uri, new Contact(line));
                    else if (contact.Line != line)
                    {
                        contact.Line = line;
                        changed.Add(contact);
                    }
                }
            }
            return firstUri;
        }

        /// <summary>
        /// Re-reads the file about once a second and raises ContactInformationChanged on each
        /// contact whose line changed.
        /// </summary>
        private void Poll()
        {
            while (alive)
            {
                Thread.Sleep(1000);
                var changed = new List<Contact>();
                try
                {
                    ReadContacts(changed);
                }
                catch (IOException)
                {
                    // The file is being replaced; the next round reads it.
                }
                foreach (Contact contact in changed)
                    if (alive) contact.RaiseChanged();
            }
        }

        /// <summary>
        /// Writes the published availability (its name becomes the activity) and note into the
        /// contact's line; the poll then raises the change.
        /// </summary>
        internal void Publish(string uri, Dictionary<PublishableContactInformationType, object> values)
        {
            lock (ContactManager.Contacts)
            {
                string[] lines = File.ReadAllLines(path);
                for (int i = 0; i < lines.Length; i++)
                {
                    var fields = new List<string>(lines[i].Split('\t'));
                    if (fields[0] != uri) continue;
                    while (fields.Count < 5) fields.Add("");
                    object value;
                    if (values.TryGetValue(PublishableContactInformationType.Availability, out value))
                    {
                        fields[1] = Convert.ToInt32(value).ToString();
                        fields[2] = Enum.ToObject(typeof(ContactAvailability), value).ToString();
                    }
                    if (values.TryGetValue(PublishableContactInformationType.PersonalNote, out value))
                        fields[4] = (string)value;
                    lines[i] = string.Join("\t", fields);
                }
                File.WriteAllLines(path, lines);
            }
        }
    }

    public class Self
    {
        private readonly LyncClient client;

        internal Self(LyncClient client, Contact contact)
        {
            this.client = client;
            Contact = contact;
        }

        public Contact Contact { get; private set; }

        public IAsyncResult BeginPublishContactInformation(Dictionary<PublishableContactInformationType, object> values,
            AsyncCallback callback, object state)
        {
            client.Publish(Contact.Uri, values);
            var result = new PublishResult(state);
            if (callback != null) callback(result);
            return result;
        }

        private class PublishResult : IAsyncResult
        {
            public PublishResult(object state)
            {
                AsyncState = state;
            }

            public object AsyncState { get; private set; }

            public WaitHandle AsyncWaitHandle
            {
                get { return new ManualResetEvent(true); }
            }

            public bool CompletedSynchronously
            {
                get { return true; }
            }

            public bool IsCompleted
            {
                get { return true; }
            }
        }
    }
}
