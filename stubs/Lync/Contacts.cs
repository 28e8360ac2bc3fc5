// Stand-in for the Lync client SDK (Microsoft.Lync.Model): contacts, their lookup and their
// subscription, answered from the LYNC_CONTACTS file that LyncClient reads.
namespace Microsoft.Lync.Model
{
    using System;
    using System.Collections.Generic;

    public class ContactInformationChangedEventArgs : EventArgs
    {
    }

    public class Contact
    {
        internal Contact(string line)
        {
            Line = line;
        }

        /// <summary>
        /// The contact's line of the file: URI, availability, activity, work phone, note.
        /// </summary>
        internal volatile string Line;

        public event EventHandler<ContactInformationChangedEventArgs> ContactInformationChanged;

        public string Uri
        {
            get { return Line.Split('\t')[0]; }
        }

        /// <summary>
        /// Availability as its number (an int), Activity as its text.
        /// </summary>
        public object GetContactInformation(ContactInformationType type)
        {
            string[] fields = Line.Split('\t');
            if (type == ContactInformationType.Availability)
                return int.Parse(fields[1]);
            return fields[2];
        }

        internal void RaiseChanged()
        {
            var handlers = ContactInformationChanged;
            if (handlers == null) return;
            foreach (EventHandler<ContactInformationChangedEventArgs> handler in handlers.GetInvocationList())
            {
                // The real client's COM boundary does not pass a handler's exception on.
                try { handler(this, new ContactInformationChangedEventArgs()); }
                catch (Exception ex) { Console.Error.WriteLine(ex); }
            }
        }
    }

    public class ContactManager
    {
        private readonly string path;

        internal ContactManager(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// One Contact object per URI, kept by LyncClient as it reads the file.
        /// </summary>
        internal readonly Dictionary<string, Contact> Contacts = new Dictionary<string, Contact>();

        public Contact GetContactByUri(string uri)
        {
            lock (Contacts)
            {
                Contact contact;
                if (!Contacts.TryGetValue(uri, out contact))
                    throw new ArgumentException("The contact " + uri + " is not in " + path + ".");
                return contact;
            }
        }

        public ContactSubscription CreateSubscription()
        {
            return new ContactSubscription();
        }
    }

    public class ContactSubscription
    {
        private readonly List<Contact> contacts = new List<Contact>();

        public IList<Contact> Contacts
        {
            get { return contacts; }
        }

        public void AddContact(Contact contact)
        {
            contacts.Add(contact);
        }

        /// <summary>
        /// The stand-in watches every contact of its file, so subscribing asks for nothing more.
        /// </summary>
        public void Subscribe(ContactSubscriptionRefreshRate refreshRate, IEnumerable<ContactInformationType> types)
        {
        }

        /// <summary>
        /// Nothing was asked for by Subscribe, so there is nothing to give up.
        /// </summary>
        public void Unsubscribe()
        {
        }
    }
}
