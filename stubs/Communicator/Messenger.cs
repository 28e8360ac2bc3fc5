// Stand-in for the Office Communicator COM API: the Messenger object and IMessengerWindow, which
// need a running Communicator client and COM. It answers from the contacts file that the
// environment variable LYNC_CONTACTS names (see stubs/Lync), and it is compiled into FezTerm.exe
// beside CommunicatorAPI.cs, as embedded interop types are.
namespace CommunicatorAPI
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;

    public interface IMessengerWindow
    {
    }

    public class Messenger
    {
        private const string ServiceId = "LYNC_CONTACTS";

        public object Services
        {
            get { return new MessengerServices(); }
        }

        public string MyServiceId
        {
            get { return ServiceId; }
        }

        /// <summary>
        /// The contact whose URI is "sip:" and the sign-in name, or null when the file lacks it.
        /// </summary>
        public object GetContact(string signinName, string serviceId)
        {
            foreach (string[] fields in ReadContacts())
                if (fields[0] == "sip:" + signinName) return new MessengerContact(fields);
            return null;
        }

        public object Phone(object contact, MPHONE_TYPE type, string number)
        {
            Console.WriteLine("Calling " + number);
            return new MessengerWindow();
        }

        /// <summary>
        /// The file's contacts as their tab-separated fields; the first is the signed-in user.
        /// </summary>
        internal static IEnumerable<string[]> ReadContacts()
        {
            foreach (string line in File.ReadAllLines(Environment.GetEnvironmentVariable("LYNC_CONTACTS")))
                if (line.Trim().Length > 0) yield return line.Split('\t');
        }

        private class MessengerServices : IMessengerServices
        {
            public object PrimaryService
            {
                get { return new MessengerService(); }
            }

            public IEnumerator GetEnumerator()
            {
                return new object[] { PrimaryService }.GetEnumerator();
            }
        }

        private class MessengerService : IMessengerService
        {
            public string MySigninName
            {
                get
                {
                    foreach (string[] fields in ReadContacts())
                        return fields[0].Replace("sip:", "");
                    return null;
                }
            }
        }

        private class MessengerContact : IMessengerContact
        {
            private readonly string[] fields;

            public MessengerContact(string[] fields)
            {
                this.fields = fields;
            }

            public string this[MPHONE_TYPE type]
            {
                get { return type == MPHONE_TYPE.MPHONE_TYPE_WORK && fields.Length > 3 ? fields[3] : ""; }
            }
        }

        private class MessengerWindow : IMessengerWindow
        {
        }
    }
}
