/*
 * Runs a serial terminal to a device and drives it from Lync presence. The user picks a port and
 * connects: EnterConnectedState opens a FezTermClient at 9600 baud, reads the Activity text of the
 * signed-in user and of contacts 2 to 5, sends each as a short message prefixed with its slot
 * number, and subscribes to later changes so that the change handlers can send fresh messages.
 * Device replies arrive in client_MessageReceived, where "bye" disconnects and "pushevent" acts on
 * the user's own availability. Typed commands go to the device through RunCmdInternal.
 * EnterDisconnectedState detaches the Lync hooks and closes the port, and WriteLineTB brings
 * output from any thread into the read-only text box.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Media;
using System.Collections.Generic;
using Microsoft.Lync.Model;

namespace FezTerm
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// InitializeComponent builds the controls declared in the designer part, so it must run
        /// before the status label is touched. Form1_Load later replaces "Starting" with
        /// "Disconnected" through EnterDisconnectedState.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            toolStripStatusLabel1.Text = "Starting";
        }
        /// <summary>
        /// Decides what btnConnect does. It is set true once the serial client has started, and set
        /// back to false by EnterDisconnectedState, which the connect failure path also calls.
        /// </summary>
        private bool connected = false;
        /// <summary>
        /// Byte passed as the second constructor argument to every FezTermClient this form creates;
        /// what it means is up to that client.
        /// </summary>
        private readonly byte delim = 0xFF;
        /// <summary>
        /// Last trimmed command text, which the Up key puts back into the input box. It stays null
        /// until a command has been run.
        /// </summary>
        private string previousCmd;

        /// <summary>
        /// Forwards to the output box. The designer binds that box's BackColor to
        /// Settings.Default.BackColor with OnPropertyChanged updates, so setting this also changes
        /// the in-memory setting. The ForeColor and font properties below work the same way.
        /// </summary>
        internal System.Drawing.Color OutputBackColor
        {
            get { return richTextBox1.BackColor; }
            set { richTextBox1.BackColor = value; }
        }

        internal System.Drawing.Color OutputForeColor
        {
            get { return richTextBox1.ForeColor; }
            set { richTextBox1.ForeColor = value; }
        }

        internal System.Drawing.Font OutputFont
        {
            get { return richTextBox1.Font; }
            set { richTextBox1.Font = value; }
        }

        /// <summary>
        /// The serial connection, or null while disconnected. RunCmdInternal, the Lync change
        /// handlers and the reply handler all write through it.
        /// </summary>
        private FezTermClient client;

        /// <summary>
        /// Set on connect and fetched again on every device reply; the self-status handler also
        /// reads it.
        /// </summary>
        private LyncClient lyncClient;
        private ContactManager _contactManager;
        /// <summary>
        /// Maps each subscribed contact's URI to the subscription it was added to. All entries from
        /// one connect share the same subscription object, which is why disconnect reduces the
        /// values to distinct objects.
        /// </summary>
        private Dictionary<string, ContactSubscription> _contactSubscriptions;
        /// <summary>
        /// Slot 1 holds the signed-in user's own URI. Slots 2 to 25 hold "sip:" plus the matching
        /// contactN setting, and are filled only when that setting is not empty.
        /// </summary>
        private string contact1uri;
        private string contact2uri;
        private string contact3uri;
        private string contact4uri;
        private string contact5uri;
        private string contact6uri;
        private string contact7uri;
        private string contact8uri;
        private string contact9uri;
        private string contact10uri;
        private string contact11uri;
        private string contact12uri;
        private string contact13uri;
        private string contact14uri;
        private string contact15uri;
        private string contact16uri;
        private string contact17uri;
        private string contact18uri;
        private string contact19uri;
        private string contact20uri;
        private string contact21uri;
        private string contact22uri;
        private string contact23uri;
        private string contact24uri;
        private string contact25uri;
        /// <summary>
        /// Last Activity text read for each slot, as returned by
        /// GetContactInformation(...).ToString(). The handlers log the old value before they
        /// overwrite it. Slot 1 is the user's own activity.
        /// </summary>
        private string contact1status;
        private string contact2status;
        private string contact3status;
        private string contact4status;
        private string contact5status;
        private string contact6status;
        private string contact7status;
        private string contact8status;
        private string contact9status;
        private string contact10status;
        private string contact11status;
        private string contact12status;
        private string contact13status;
        private string contact14status;
        private string contact15status;
        private string contact16status;
        private string contact17status;
        private string contact18status;
        private string contact19status;
        private string contact20status;
        private string contact21status;
        private string contact22status;
        private string contact23status;
        private string contact24status;
        private string contact25status;
        /// <summary>
        /// Prefix joined to each contact setting to form its URI. EnterConnectedState sets it
        /// before any contact is looked up.
        /// </summary>
        private string sip;
        /// <summary>
        /// URI of the contact whose change event ran last. Each contact handler writes it, and it
        /// is used only for logging.
        /// </summary>
        private string eventperson;


        /// <summary>
        /// Fills the port list and puts the controls into the disconnected state. There is no
        /// client yet, so EnterDisconnectedState only resets the controls and logs "Disconnected".
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            RefreshPortNames();
            EnterDisconnectedState();
        }

        private void btnRefreshPorts_Click(object sender, EventArgs e)
        {
            RefreshPortNames();
        }

        /// <summary>
        /// Replaces the combo box items with the ports the system reports now. Exceptions from the
        /// port query or the combo box are printed to the output box, so they do not escape the
        /// click handler.
        /// </summary>
        private void RefreshPortNames()
        {
            try
            {
                string[] portNames = SerialPort.GetPortNames();
                comboBox1.Items.Clear();
                comboBox1.Items.AddRange(portNames);
                // Picks the last name in the returned order: with COM1 and COM3 listed, index 1
                // (COM3) is selected. With no ports nothing is selected, and a later connect
                // attempt only beeps.
                if (portNames.Length >= 1)
                    comboBox1.SelectedIndex = portNames.Length - 1;
            }
            catch (Exception ex)
            {
                WriteLineTB(ex.Message);
            }
        }

        /// <summary>
        /// Opens the serial client, switches the controls to connected, then reads Lync presence
        /// and subscribes to it. Any exception in this sequence, serial or Lync, lands in the
        /// catch. The catch runs EnterDisconnectedState, which closes the port again if the client
        /// was already created, and then prints the error.
        /// </summary>
        private void EnterConnectedState()
        {
            if (this.InvokeRequired)
            {
                // When called off the UI thread, the whole method is re-posted to that thread
                // without waiting, because every step below touches controls.
                this.BeginInvoke(new Action(() => { EnterConnectedState(); }));
            }
            else
            {
                string port = comboBox1.SelectedItem as string;
                // No port is selected, for example when none was found: the method beeps and
                // leaves the state as it is.
                if (port == null)
                {
                    SystemSounds.Beep.Play();
                }
                else
                {
                    try
                    {
                        // 9600 baud, no parity, 8 data bits and one stop bit. A write that blocks
                        // longer than 2000 ms times out.
                        SerialPort sp = new SerialPort(port, 9600, Parity.None, 8, StopBits.One);
                        sp.WriteTimeout = 2000;

                        // MessageReceived and TermError are wired to this form before Start is
                        // called. The reply handler may run off the UI thread, which is why it
                        // shows its dialog through Invoke and logs through WriteLineTB.
                        client = new FezTermClient(sp, delim);
                        client.MessageReceived += new Action<string>(client_MessageReceived);
                        client.TermError += new Action<Exception>(client_TermError);
                        client.Start();

                        tbCmd.Focus();
                        tbCmd.SelectionStart = tbCmd.TextLength;

                        // These control changes happen only after Start returns. If creating or
                        // starting the client throws, they are skipped and the catch resets the
                        // UI.
                        comboBox1.Enabled = false;
                        connected = true;
                        btnRefreshPorts.Enabled = false;
                        btnConnect.Text = "Disconnect";
                        // Earlier output is cleared, so the log starts with "Connected." followed
                        // by the Lync lines.
                        richTextBox1.Clear();
                        WriteLineTB("Connected.");

                        // Lync setup comes after the serial side is up because its status messages
                        // are written through client. If no Lync client can be reached, the
                        // exception from this point also disconnects the port.
                        lyncClient = LyncClient.GetClient();
                        _contactManager = lyncClient.ContactManager;
                        sip = "sip:";
                        //Get Own Status First
                        contact1status = lyncClient.Self.Contact.GetContactInformation(ContactInformationType.Activity).ToString();
                        contact1uri = lyncClient.Self.Contact.Uri.ToString();
                        WriteLineTB(contact1uri);
                        WriteLineTB(contact1status);
                        // Changes to the user's own status are handled by
                        // communicator_OnMyStatusChange, which repeats the mapping below and
                        // updates the stored slot 1 status.
                        lyncClient.Self.Contact.ContactInformationChanged += communicator_OnMyStatusChange;
                        // Maps the Activity text to a message prefixed with the slot number:
                        // "Available" sends "1available", "Be right back" sends "1away" and "In a
                        // call" sends "1busy". The tested strings differ from each other, so at
                        // most one message goes out, and any other text sends nothing.
                        if (contact1status == "Available") { client.WriteMessage("1available"); }
                        if ((contact1status == "Away") || (contact1status == "Off work") || (contact1status == "Be right back") || (contact1status == "Inactive")) { client.WriteMessage("1away"); }
                        if ((contact1status == "Busy") || (contact1status == "In a meeting") || (contact1status == "In a call") || (contact1status == "In a conference call")) { client.WriteMessage("1busy"); }
                        if (contact1status == "Do not disturb") { client.WriteMessage("1dnd"); }
                        if (contact1status == "Offline") { client.WriteMessage("1na"); }
                        if (contact1status == "Out of Office") { client.WriteMessage("1ooo"); }

                        //Adding Subscription...
                        ContactSubscription contactSubscription = _contactManager.CreateSubscription();
                        // One subscription object per connect receives every contact added below.
                        // It asks for Availability and Activity updates and is subscribed only
                        // after all contacts have been added.
                        var contactAvailabilityFilter = new List<ContactInformationType>
                        {
                            ContactInformationType.Availability,
                            ContactInformationType.Activity
                        };
                        // Starts a fresh URI map for this connect.
                        if (_contactSubscriptions != null) _contactSubscriptions.Clear();
                        _contactSubscriptions = new Dictionary<string, ContactSubscription>();

                        // An empty setting skips the slot entirely: no lookup, no subscription and
                        // no message. The same pattern repeats for each slot, with the slot number
                        // used in the log lines and as the message prefix.
                        if (Properties.Settings.Default.contact2 != "")
                        {
                            contact2uri = sip + Properties.Settings.Default.contact2;
                            var contact2 = lyncClient.ContactManager.GetContactByUri(contact2uri);
                            contact2status = contact2.GetContactInformation(ContactInformationType.Activity).ToString();
                            WriteLineTB(contact2uri);
                            WriteLineTB(contact2status);
                            // If the subscription already contains this contact, the add, the
                            // handler and the map entry are skipped. The status message below is
                            // still sent.
                            if (!contactSubscription.Contacts.Contains(contact2))
                            {
                                contactSubscription.AddContact(contact2);
                                contact2.ContactInformationChanged += new EventHandler<ContactInformationChangedEventArgs>(contact2_ContactInformationChanged);
                                WriteLineTB("Contact 2 Subscrition Added");
                                // Keyed by the contact's URI. A second Add with an equal key
                                // throws, which would send the whole connect into the catch.
                                _contactSubscriptions.Add(contact2.Uri, contactSubscription);
                            }
                            // Same mapping as slot 1 with prefix 2. For example, "Do not disturb"
                            // sends "2dnd", "Offline" sends "2na" and "Out of Office" sends
                            // "2ooo".
                            if (contact2status == "Available") { client.WriteMessage("2available"); }
                            if ((contact2status == "Away") || (contact2status == "Off work") || (contact2status == "Be right back") || (contact2status == "Inactive")) { client.WriteMessage("2away"); }
                            if ((contact2status == "Busy") || (contact2status == "In a meeting") || (contact2status == "In a call") || (contact2status == "In a conference call")) { client.WriteMessage("2busy"); }
                            if (contact2status == "Do not disturb") { client.WriteMessage("2dnd"); }
                            if (contact2status == "Offline") { client.WriteMessage("2na"); }
                            if (contact2status == "Out of Office") { client.WriteMessage("2ooo"); }
                        }
                        if (Properties.Settings.Default.contact3 != "")
                        {
                            contact3uri = sip + Properties.Settings.Default.contact3;
                            var contact3 = lyncClient.ContactManager.GetContactByUri(contact3uri);
                            contact3status = contact3.GetContactInformation(ContactInformationType.Activity).ToString();
                            WriteLineTB(contact3uri);
                            WriteLineTB(contact3status);
                            if (!contactSubscription.Contacts.Contains(contact3))
                            {
                                contactSubscription.AddContact(contact3);
                                contact3.ContactInformationChanged += new EventHandler<ContactInformationChangedEventArgs>(contact3_ContactInformationChanged);
                                WriteLineTB("Contact 3 Subscrition Added");
                                _contactSubscriptions.Add(contact3.Uri, contactSubscription);
                            }
                            if (contact3status == "Available") { client.WriteMessage("3available"); }
                            if ((contact3status == "Away") || (contact3status == "Off work") || (contact3status == "Be right back") || (contact3status == "Inactive")) { client.WriteMessage("3away"); }
                            if ((contact3status == "Busy") || (contact3status == "In a meeting") || (contact3status == "In a call") || (contact3status == "In a conference call")) { client.WriteMessage("3busy"); }
                            if (contact3status == "Do not disturb") { client.WriteMessage("3dnd"); }
                            if (contact3status == "Offline") { client.WriteMessage("3na"); }
                            if (contact3status == "Out of Office") { client.WriteMessage("3ooo"); }
                        }
                        if (Properties.Settings.Default.contact4 != "")
                        {
                            contact4uri = sip + Properties.Settings.Default.contact4;
                            var contact4 = lyncClient.ContactManager.GetContactByUri(contact4uri);
                            contact4status = contact4.GetContactInformation(ContactInformationType.Activity).ToString();
                            WriteLineTB(contact4uri);
                            WriteLineTB(contact4status);
                            if (!contactSubscription.Contacts.Contains(contact4))
                            {
                                contactSubscription.AddContact(contact4);
                                contact4.ContactInformationChanged += new EventHandler<ContactInformationChangedEventArgs>(contact4_ContactInformationChanged);
                                WriteLineTB("Contact 4 Subscrition Added");
                                _contactSubscriptions.Add(contact4.Uri, contactSubscription);
                            }
                            if (contact4status == "Available") { client.WriteMessage("4available"); }
                            if ((contact4status == "Away") || (contact4status == "Off work") || (contact4status == "Be right back") || (contact4status == "Inactive")) { client.WriteMessage("4away"); }
                            if ((contact4status == "Busy") || (contact4status == "In a meeting") || (contact4status == "In a call") || (contact4status == "In a conference call")) { client.WriteMessage("4busy"); }
                            if (contact4status == "Do not disturb") { client.WriteMessage("4dnd"); }
                            if (contact4status == "Offline") { client.WriteMessage("4na"); }
                            if (contact4status == "Out of Office") { client.WriteMessage("4ooo"); }
                        }
                        if (Properties.Settings.Default.contact5 != "")
                        {
                            contact5uri = sip + Properties.Settings.Default.contact5;
                            var contact5 = lyncClient.ContactManager.GetContactByUri(contact5uri);
                            contact5status = contact5.GetContactInformation(ContactInformationType.Activity).ToString();
                            WriteLineTB(contact5uri);
                            WriteLineTB(contact5status);
                            if (!contactSubscription.Contacts.Contains(contact5))
                            {
                                contactSubscription.AddContact(contact5);
                                contact5.ContactInformationChanged += new EventHandler<ContactInformationChangedEventArgs>(contact5_ContactInformationChanged);
                                WriteLineTB("Contact 5 Subscrition Added");
                                _contactSubscriptions.Add(contact5.Uri, contactSubscription);
                            }
                            if (contact5status == "Available") { client.WriteMessage("5available"); }
                            if ((contact5status == "Away") || (contact5status == "Off work") || (contact5status == "Be right back") || (contact5status == "Inactive")) { client.WriteMessage("5away"); }
                            if ((contact5status == "Busy") || (contact5status == "In a meeting") || (contact5status == "In a call") || (contact5status == "In a conference call")) { client.WriteMessage("5busy"); }
                            if (contact5status == "Do not disturb") { client.WriteMessage("5dnd"); }
                            if (contact5status == "Offline") { client.WriteMessage("5na"); }
                            if (contact5status == "Out of Office") { client.WriteMessage("5ooo"); }
                        }

                        // Slots 6 to 12 are subscribed and logged like the slots above, but no
                        // initial status message is sent for them. Only their change handlers
                        // write to the device.
                        if (Properties.Settings.Default.contact6 != "")
                        {
                            contact6uri = sip + Properties.Settings.Default.contact6;
                            var contact6 = lyncClient.ContactManager.GetContactByUri(contact6uri);
                            contact6status = contact6.GetContactInformation(ContactInformationType.Activity).ToString();
                            WriteLineTB(contact6uri);
                            WriteLineTB(contact6status);
                            if (!contactSubscription.Contacts.Contains(contact6))
                            {
                                contactSubscription.AddContact(contact6);
                                contact6.ContactInformationChanged += new EventHandler<ContactInformationChangedEventArgs>(contact6_ContactInformationChanged);
                                WriteLineTB("Contact 6 Subscrition Added");
                                _contactSubscriptions.Add(contact6.Uri, contactSubscription);
                            }
                        }
                        if (Properties.Settings.Default.contact7 != "")
                        {
                            contact7uri = sip + Properties.Settings.Default.contact7;
                            var contact7 = lyncClient.ContactManager.GetContactByUri(contact7uri);
                            contact7status = contact7.GetContactInformation(ContactInformationType.Activity).ToString();
                            WriteLineTB(contact7uri);
                            WriteLineTB(contact7status);
                            if (!contactSubscription.Contacts.Contains(contact7))
                            {
                                contactSubscription.AddContact(contact7);
                                contact7.ContactInformationChanged += new EventHandler<ContactInformationChangedEventArgs>(contact7_ContactInformationChanged);
                                WriteLineTB("Contact 7 Subscrition Added");
                                _contactSubscriptions.Add(contact7.Uri, contactSubscription);
                            }
                        }
                        if (Properties.Settings.Default.contact8 != "")
                        {
                            contact8uri = sip + Properties.Settings.Default.contact8;
                            var contact8 = lyncClient.ContactManager.GetContactByUri(contact8uri);
                            contact8status = contact8.GetContactInformation(ContactInformationType.Activity).ToString();
                            WriteLineTB(contact8uri);
                            WriteLineTB(contact8status);
                            if (!contactSubscription.Contacts.Contains(contact8))
                            {
                                contactSubscription.AddContact(contact8);
                                contact8.ContactInformationChanged += new EventHandler<ContactInformationChangedEventArgs>(contact8_ContactInformationChanged);
                                WriteLineTB("Contact 8 Subscrition Added");
                                _contactSubscriptions.Add(contact8.Uri, contactSubscription);
                            }
                        }
                        if (Properties.Settings.Default.contact9 != "")
                        {
                            contact9uri = sip + Properties.Settings.Default.contact9;
                            var contact9 = lyncClient.ContactManager.GetContactByUri(contact9uri);
                            contact9status = contact9.GetContactInformation(ContactInformationType.Activity).ToString();
                            WriteLineTB(contact9uri);
                            WriteLineTB(contact9status);
                            if (!contactSubscription.Contacts.Contains(contact9))
                            {
                                contactSubscription.AddContact(contact9);
                                contact9.ContactInformationChanged += new EventHandler<ContactInformationChangedEventArgs>(contact9_ContactInformationChanged);
                                WriteLineTB("Contact 9 Subscrition Added");
                                _contactSubscriptions.Add(contact9.Uri, contactSubscription);
                            }
                        }
                        if (Properties.Settings.Default.contact10 != "")
                        {
                            contact10uri = sip + Properties.Settings.Default.contact10;
                            var contact10 = lyncClient.ContactManager.GetContactByUri(contact10uri);
                            contact10status = contact10.GetContactInformation(ContactInformationType.Activity).ToString();
                            WriteLineTB(contact10uri);
                            WriteLineTB(contact10status);
                            if (!contactSubscription.Contacts.Contains(contact10))
                            {
                                contactSubscription.AddContact(contact10);
                                contact10.ContactInformationChanged += new EventHandler<ContactInformationChangedEventArgs>(contact10_ContactInformationChanged);
                                WriteLineTB("Contact 10 Subscrition Added");
                                _contactSubscriptions.Add(contact10.Uri, contactSubscription);
                            }
                        }

                        if (Properties.Settings.Default.contact11 != "")
                        {
                            contact11uri = sip + Properties.Settings.Default.contact11;
                            var contact11 = lyncClient.ContactManager.GetContactByUri(contact11uri);
                            contact11status = contact11.GetContactInformation(ContactInformationType.Activity).ToString();
                            WriteLineTB(contact11uri);
                            WriteLineTB(contact11status);
                            if (!contactSubscription.Contacts.Contains(contact11))
                            {
                                contactSubscription.AddContact(contact11);
                                contact11.ContactInformationChanged += new EventHandler<ContactInformationChangedEventArgs>(contact11_ContactInformationChanged);
                                WriteLineTB("Contact 11 Subscrition Added");
                                _contactSubscriptions.Add(contact11.Uri, contactSubscription);
                            }
                        }

                        if (Properties.Settings.Default.contact12 != "")
                        {
                            contact12uri = sip + Properties.Settings.Default.contact12;
                            var contact12 = lyncClient.ContactManager.GetContactByUri(contact12uri);
                            contact12status = contact12.GetContactInformation(ContactInformationType.Activity).ToString();
                            WriteLineTB(contact12uri);
                            WriteLineTB(contact12status);
                            if (!contactSubscription.Contacts.Contains(contact12))
                            {
                                contactSubscription.AddContact(contact12);
                                contact12.ContactInformationChanged += new EventHandler<ContactInformationChangedEventArgs>(contact12_ContactInformationChanged);
                                WriteLineTB("Contact 12 Subscrition Added");
                                _contactSubscriptions.Add(contact12.Uri, contactSubscription);
                            }
                        }
                        // Slots 13 to 25 only look up the contact and store its Activity text.
                        // They are not added to the subscription, get no handler and send no
                        // message.
                        if (Properties.Settings.Default.contact13 != "")
                        {
                            contact13uri = sip + Properties.Settings.Default.contact13;
                            var contact13 = lyncClient.ContactManager.GetContactByUri(contact13uri);
                            contact13status = contact13.GetContactInformation(ContactInformationType.Activity).ToString();
                        }

                        if (Properties.Settings.Default.contact14 != "")
                        {
                            contact14uri = sip + Properties.Settings.Default.contact14;
                            var contact14 = lyncClient.ContactManager.GetContactByUri(contact14uri);
                            contact14status = contact14.GetContactInformation(ContactInformationType.Activity).ToString();
                        }

                        if (Properties.Settings.Default.contact15 != "")
                        {
                            contact15uri = sip + Properties.Settings.Default.contact15;
                            var contact15 = lyncClient.ContactManager.GetContactByUri(contact15uri);
                            contact15status = contact15.GetContactInformation(ContactInformationType.Activity).ToString();
                        }

                        if (Properties.Settings.Default.contact16 != "")
                        {
                            contact16uri = sip + Properties.Settings.Default.contact16;
                            var contact16 = lyncClient.ContactManager.GetContactByUri(contact16uri);
                            contact16status = contact16.GetContactInformation(ContactInformationType.Activity).ToString();
                        }

                        if (Properties.Settings.Default.contact17 != "")
                        {
                            contact17uri = sip + Properties.Settings.Default.contact17;
                            var contact17 = lyncClient.ContactManager.GetContactByUri(contact17uri);
                            contact17status = contact17.GetContactInformation(ContactInformationType.Activity).ToString();
                        }
                        if (Properties.Settings.Default.contact18 != "")
                        {
                            contact18uri = sip + Properties.Settings.Default.contact18;
                            var contact18 = lyncClient.ContactManager.GetContactByUri(contact18uri);
                            contact18status = contact18.GetContactInformation(ContactInformationType.Activity).ToString();
                        }
                        if (Properties.Settings.Default.contact19 != "")
                        {
                            contact19uri = sip + Properties.Settings.Default.contact19;
                            var contact19 = lyncClient.ContactManager.GetContactByUri(contact19uri);
                            contact19status = contact19.GetContactInformation(ContactInformationType.Activity).ToString();
                        }
                        if (Properties.Settings.Default.contact20 != "")
                        {
                            contact20uri = sip + Properties.Settings.Default.contact20;
                            var contact20 = lyncClient.ContactManager.GetContactByUri(contact20uri);
                            contact20status = contact20.GetContactInformation(ContactInformationType.Activity).ToString();
                        }

                        if (Properties.Settings.Default.contact21 != "")
                        {
                            contact21uri = sip + Properties.Settings.Default.contact21;
                            var contact21 = lyncClient.ContactManager.GetContactByUri(contact21uri);
                            contact21status = contact21.GetContactInformation(ContactInformationType.Activity).ToString();
                        }
                        if (Properties.Settings.Default.contact22 != "")
                        {
                            contact22uri = sip + Properties.Settings.Default.contact22;
                            var contact22 = lyncClient.ContactManager.GetContactByUri(contact22uri);
                            contact22status = contact22.GetContactInformation(ContactInformationType.Activity).ToString();
                        }
                        if (Properties.Settings.Default.contact23 != "")
                        {
                            contact23uri = sip + Properties.Settings.Default.contact23;
                            var contact23 = lyncClient.ContactManager.GetContactByUri(contact23uri);
                            contact23status = contact23.GetContactInformation(ContactInformationType.Activity).ToString();
                        }
                        if (Properties.Settings.Default.contact24 != "")
                        {
                            contact24uri = sip + Properties.Settings.Default.contact24;
                            var contact24 = lyncClient.ContactManager.GetContactByUri(contact24uri);
                            contact24status = contact24.GetContactInformation(ContactInformationType.Activity).ToString();
                        }
                        if (Properties.Settings.Default.contact25 != "")
                        {
                            contact25uri = sip + Properties.Settings.Default.contact25;
                            var contact25 = lyncClient.ContactManager.GetContactByUri(contact25uri);
                            contact25status = contact25.GetContactInformation(ContactInformationType.Activity).ToString();
                        }
                        // Starts the single subscription for every contact added above, using the
                        // Availability and Activity filter. With no contact settings it is still
                        // subscribed, with no contacts in it.
                        contactSubscription.Subscribe(ContactSubscriptionRefreshRate.Normal, contactAvailabilityFilter);
                        WriteLineTB("Availability Subscrition Added");
                        // The status label reads "Connected" only when the whole sequence, Lync
                        // included, has succeeded.
                        toolStripStatusLabel1.Text = "Connected";
                    }
                    catch (Exception ex)
                    {
                        // Disconnect runs first on this thread, so the exception text is printed
                        // after "Disconnected" and after a blank line.
                        this.EnterDisconnectedState();
                        WriteLineTB(Environment.NewLine + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Errors raised by the serial client are only printed. The connection state is left as it
        /// is.
        /// </summary>
        private void client_TermError(Exception obj)
        {
            WriteLineTB(obj.Message);
        }

        /// <summary>
        /// Handles one message from the device. "bye" disconnects, and "pushevent" acts on the
        /// user's own Lync availability. Every other reply is printed, and so is "bye", because the
        /// "bye" test is separate from the if/else that follows.
        /// </summary>
        private void client_MessageReceived(string reply)
        {
            // The Communicator API objects are built on every reply, before the reply is checked.
            // Only the third pushevent branch uses them.
            CommunicatorAPI.Messenger oMessenger = new CommunicatorAPI.Messenger();
            CommunicatorAPI.IMessengerServices oMessengerServices = (CommunicatorAPI.IMessengerServices)oMessenger.Services;
            CommunicatorAPI.IMessengerService oMessengerService = (CommunicatorAPI.IMessengerService)oMessengerServices.PrimaryService;
            string status = null;
            // Fetched anew on every reply, before the reply is examined. With no reachable Lync
            // client the error is logged and status stays null, and the reply is still handled.
            try
            {
                lyncClient = LyncClient.GetClient();
                status = lyncClient.Self.Contact.GetContactInformation(ContactInformationType.Availability).ToString();
            }
            catch (Exception ex)
            {
                WriteLineTB(ex.Message);
            }
            // Errors during disconnect are printed rather than passed back up to the client's
            // event.
            if (reply == "bye")
            {
                try
                {
                    EnterDisconnectedState();
                }
                catch (Exception ex)
                {
                    WriteLineTB(ex.Message);
                }
            }
            // If status is still null because Lync could not be reached, none of the branches
            // below match and only "Fire Away" is printed.
            if (reply == "pushevent")
            {
                WriteLineTB("Fire Away");
                // status holds the Availability value as text, so it is compared with number
                // strings. The first pair publishes Busy with a fixed personal note, sends the
                // current Activity text to the device and shows the PushedButton dialog.
                if ((status == "3500") || (status == "5000"))
                {
                    string note = "Talking to someone in my office";
                    // Availability and personal note go out together in a single publish request.
                    Dictionary<PublishableContactInformationType, object> values = new Dictionary<PublishableContactInformationType, object>();
                    values.Add(PublishableContactInformationType.Availability, ContactAvailability.Busy);
                    values.Add(PublishableContactInformationType.PersonalNote, note);

                    // Publishing starts asynchronously, and callBack receives its completion.
                    lyncClient.Self.BeginPublishContactInformation(values, new AsyncCallback(callBack), null);

                    status = lyncClient.Self.Contact.GetContactInformation(ContactInformationType.Activity).ToString();
                    // The Activity text is sent as it is, not as a slot-prefixed message.
                    client.WriteMessage(status);
                    {
                        // ShowDialog blocks this handler until the notice is closed. No further
                        // replies are processed in this call until then. It runs on the window's
                        // own UI thread: a second UI thread over one X connection can deadlock.
                        this.Invoke(new Action(() => { new PushedButton().ShowDialog(); }));
                    }
                }
                else if ((status == "6500") || (status == "7500"))
                {
                    {
                        // The second pair only shows the dialog: nothing is published or sent to
                        // the device.
                        this.Invoke(new Action(() => { new PushedButton().ShowDialog(); }));
                    }
                }
                else if ((status == "12500") || (status == "15500") || (status == "18500"))
                {
                    // The third group looks up the signed-in user's own contact through the
                    // Communicator API. If it is found, Messenger is asked to phone that contact's
                    // work number and "call" is sent. "away" is sent in this group whether or not
                    // the contact was found.
                    CommunicatorAPI.IMessengerContact currentContact = (CommunicatorAPI.IMessengerContact)oMessenger.GetContact(oMessengerService.MySigninName, oMessenger.MyServiceId);
                    if (oMessenger != null && currentContact != null)
                    {
                        CommunicatorAPI.IMessengerWindow oMessengerWindow = (CommunicatorAPI.IMessengerWindow)oMessenger.Phone(currentContact, CommunicatorAPI.MPHONE_TYPE.MPHONE_TYPE_WORK, currentContact[CommunicatorAPI.MPHONE_TYPE.MPHONE_TYPE_WORK]);
                        client.WriteMessage("call");
                    }
                    client.WriteMessage("away");
                }
            }
            else
            {
                // Every reply other than "pushevent" is echoed here, including "bye" and any text
                // the handler does not recognise.
                WriteLineTB(reply);
            }

        }

        /// <summary>
        /// Tears down the connection and returns the controls to the disconnected state. It is
        /// called from the load event, the Connect button, a "bye" reply and after connect or send
        /// failures, so it has to cope with a null client and with a half-finished connect.
        /// </summary>
        private void EnterDisconnectedState()
        {
            if (this.InvokeRequired)
            {
                // Re-posts itself to the UI thread, because the reply handler may call it from
                // another thread.
                this.BeginInvoke(new Action(() => { EnterDisconnectedState(); }));
            }
            else
            {
                if (client != null)
                {
                    // The connection's Lync handlers and subscription go with it, so a later
                    // presence change writes to no dropped client, and the next connect attaches
                    // each handler once.
                    if (lyncClient != null)
                        lyncClient.Self.Contact.ContactInformationChanged -= communicator_OnMyStatusChange;
                    if (_contactSubscriptions != null)
                    {
                        // All map values from one connect are the same subscription object. The
                        // HashSet reduces them to distinct objects so each is unsubscribed once:
                        // five added contacts give five entries but one Unsubscribe call.
                        foreach (ContactSubscription subscription in new HashSet<ContactSubscription>(_contactSubscriptions.Values))
                        {
                            // The map does not record which handler each contact got, so all
                            // eleven contact handlers are removed from every contact in the
                            // subscription.
                            foreach (Contact contact in subscription.Contacts)
                            {
                                contact.ContactInformationChanged -= contact2_ContactInformationChanged;
                                contact.ContactInformationChanged -= contact3_ContactInformationChanged;
                                contact.ContactInformationChanged -= contact4_ContactInformationChanged;
                                contact.ContactInformationChanged -= contact5_ContactInformationChanged;
                                contact.ContactInformationChanged -= contact6_ContactInformationChanged;
                                contact.ContactInformationChanged -= contact7_ContactInformationChanged;
                                contact.ContactInformationChanged -= contact8_ContactInformationChanged;
                                contact.ContactInformationChanged -= contact9_ContactInformationChanged;
                                contact.ContactInformationChanged -= contact10_ContactInformationChanged;
                                contact.ContactInformationChanged -= contact11_ContactInformationChanged;
                                contact.ContactInformationChanged -= contact12_ContactInformationChanged;
                            }
                            subscription.Unsubscribe();
                        }
                        _contactSubscriptions.Clear();
                    }
                    // "off" goes out before the port closes so the board can be told to clear.
                    // Errors are swallowed here so the UI always returns to the disconnected
                    // state, even when the port has already vanished; the port is closed even
                    // when "off" cannot be written.
                    try { if (client.IsOpen) { try { client.WriteMessage("off"); } finally { client.Close(); } } }
                    catch { }
                    // With client null, RunCmdInternal stops sending and FormClosing has nothing
                    // to close.
                    client = null;
                }
                // These resets run whether or not a client existed, leaving the button, the port
                // list and the connected flag ready for the next connect.
                btnConnect.Text = "Connect";
                comboBox1.Enabled = true;
                connected = false;
                btnRefreshPorts.Enabled = true;
                WriteLineTB("Disconnected");
                toolStripStatusLabel1.Text = "Disconnected";
            }
        }

        /// <summary>
        /// Toggles on the connected flag rather than on client. A failed connect resets the flag,
        /// so the next click tries to connect again.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (connected)
                EnterDisconnectedState();
            else
                EnterConnectedState();
        }

        /// <summary>
        /// Appends one line to the output box from any thread.
        /// </summary>
        private void WriteLineTB(string line)
        {
            // Null or empty text is dropped, so callers can pass an exception message or a status
            // text without checking it first.
            if (line == null || line.Length == 0) return;
            if (this.InvokeRequired)
            {
                // Posted without waiting. Lines posted from one thread keep their order, but they
                // may appear after the caller has moved on.
                this.BeginInvoke(new Action(() => { WriteLineTB(line); }));
            }
            else
            {
                richTextBox1.AppendText(line + Environment.NewLine);
                // Moving the caret to the end before ScrollToCaret keeps the newest line in view.
                richTextBox1.SelectionStart = richTextBox1.Text.Length;
                richTextBox1.ScrollToCaret();
                richTextBox1.Refresh(); // needed for Mono
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Closes the port when the window closes. Unlike EnterDisconnectedState, it writes no
        /// "off" and leaves the Lync handlers attached.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (client != null)
                client.Close();
        }

        /// <summary>
        /// Modal, so the main window waits until the about box is closed.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox about = new AboutBox();
            about.ShowDialog();
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            richTextBox1.Clear();
        }

        /// <summary>
        /// An empty output box returns quietly. A clipboard failure is printed with "Error: " and a
        /// beep.
        /// </summary>
        private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (richTextBox1.Text.Length == 0) return;
            try
            {
                Clipboard.SetText(richTextBox1.Text);
            }
            catch (Exception ex)
            {
                WriteLineTB("Error: " + ex.Message);
                SystemSounds.Beep.Play();
            }
        }

        /// <summary>
        /// Enter runs the command, and marking the key as handled keeps it from reaching the text
        /// box.
        /// </summary>
        private void tbCmd_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                RunCmdInternal();
            }
        }

        /// <summary>
        /// Lets other code run a command as if it were typed. The text replaces whatever is in the
        /// input box, which is cleared afterwards.
        /// </summary>
        public void RunCmd(string cmd)
        {
            tbCmd.Text = cmd;
            RunCmdInternal();
        }

        /// <summary>
        /// Runs the trimmed text of the input box. "cls" or "clear", in any letter case, clears the
        /// output locally and is not sent. Other text goes to the device only when a client is
        /// open, and is otherwise discarded.
        /// </summary>
        private void RunCmdInternal()
        {
            string cmd = null;
            try
            {
                cmd = tbCmd.Text.Trim();
                // An empty or whitespace-only line returns at once, though the finally block still
                // runs.
                if (cmd.Length == 0) return;
                switch (cmd.ToLower())
                {
                    case "cls":
                    case "clear":
                        richTextBox1.Clear();
                        previousCmd = "cls";
                        return;
                }
                // While disconnected, commands that are not handled locally are dropped without
                // any message.
                if (client != null && client.IsOpen)
                {
                    try
                    {
                        // The echo starts with a blank line and "> " so commands stand apart from
                        // the device output.
                        WriteLineTB(Environment.NewLine + "> " + cmd);
                        client.WriteMessage(cmd);
                    }
                    catch (Exception ex)
                    {
                        // A failed write is treated as a lost connection: the form disconnects
                        // first and then prints the error.
                        this.EnterDisconnectedState();
                        WriteLineTB(ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLineTB(ex.Message);
            }
            finally
            {
                // Runs on every exit, the early returns included, so previousCmd ends up as the
                // trimmed text: typing " Clear " stores "Clear", and a blank line stores an empty
                // string. The input box is cleared in every case.
                previousCmd = cmd;
                tbCmd.Clear();
            }
        }

        /// <summary>
        /// Up puts the last command back into the box. Before any command has run, previousCmd is
        /// null and the box ends up empty.
        /// </summary>
        private void tbCmd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
                tbCmd.Text = previousCmd;
        }

        /// <summary>
        /// Modeless and handed this form; each click creates a new window.
        /// </summary>
        private void buttonsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ButtonsForm form = new ButtonsForm(this);
            form.Show();
        }

        /// <summary>
        /// Modal and handed this form, so the main window waits until the options are closed.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OptionsForm form = new OptionsForm(this);
            form.ShowDialog();
        }

        /// <summary>
        /// Completion callback for the publish started in client_MessageReceived. It checks
        /// IsCompleted and does nothing further, so the result of the publish is not examined.
        /// </summary>
        private static void callBack(IAsyncResult ar)
        {
            if (ar.IsCompleted)
            {
            }
        }

        /// <summary>
        /// Runs when the user's own contact information changes. It logs the stored slot 1 status,
        /// reads the new Activity text and sends the same slot 1 message as at connect; for
        /// example, "Out of Office" gives "1ooo".
        /// </summary>
        private void communicator_OnMyStatusChange(object sender, ContactInformationChangedEventArgs e)
        {
            WriteLineTB("Self Event");
            WriteLineTB("Old Status: " + contact1status);
            contact1status = lyncClient.Self.Contact.GetContactInformation(ContactInformationType.Activity).ToString();
            WriteLineTB(contact1status);
            if (contact1status == "Available") { client.WriteMessage("1available"); }
            if ((contact1status == "Away") || (contact1status == "Off work") || (contact1status == "Be right back") || (contact1status == "Inactive")) { client.WriteMessage("1away"); }
            if ((contact1status == "Busy") || (contact1status == "In a meeting") || (contact1status == "In a call") || (contact1status == "In a conference call")) { client.WriteMessage("1busy"); }
            if (contact1status == "Do not disturb") { client.WriteMessage("1dnd"); }
            if (contact1status == "Offline") { client.WriteMessage("1na"); }
            if (contact1status == "Out of Office") { client.WriteMessage("1ooo"); }
        }

        /// <summary>
        /// Change handler for slot 2. It logs the sender's URI and the stored status, reads
        /// Activity again from the sender and sends a message prefixed with "2"; for example, "Off
        /// work" sends "2away". Slots 3 to 5 below follow the same steps with their own prefix.
        /// </summary>
        private void contact2_ContactInformationChanged(object sender, ContactInformationChangedEventArgs e)
        {
            WriteLineTB("Contact 2 Event");
            // The sender is cast with as, so the code expects it to be the Contact this handler
            // was attached to; any other sender would fail here.
            eventperson = (sender as Contact).Uri.ToString();
            WriteLineTB("From: " + eventperson);
            WriteLineTB("Old Status: " + contact2status);
            contact2status = (sender as Contact).GetContactInformation(ContactInformationType.Activity).ToString();
            WriteLineTB(contact2status);
            if (contact2status == "Available") { client.WriteMessage("2available"); }
            if ((contact2status == "Away") || (contact2status == "Off work") || (contact2status == "Be right back") || (contact2status == "Inactive")) { client.WriteMessage("2away"); }
            if ((contact2status == "Busy") || (contact2status == "In a meeting") || (contact2status == "In a call") || (contact2status == "In a conference call")) { client.WriteMessage("2busy"); }
            if (contact2status == "Do not disturb") { client.WriteMessage("2dnd"); }
            if (contact2status == "Offline") { client.WriteMessage("2na"); }
            if (contact2status == "Out of Office") { client.WriteMessage("2ooo"); }
        }

        /// <summary>
        /// Slot 3: same steps as slot 2 with prefix 3. For example, "In a conference call" sends
        /// "3busy".
        /// </summary>
        private void contact3_ContactInformationChanged(object sender, ContactInformationChangedEventArgs e)
        {
            WriteLineTB("Contact 3 Event");
            eventperson = (sender as Contact).Uri.ToString();
            WriteLineTB("From: " + eventperson);
            WriteLineTB("Old Status: " + contact3status);
            contact3status = (sender as Contact).GetContactInformation(ContactInformationType.Activity).ToString();
            WriteLineTB("New Status: " + contact3status);
            if (contact3status == "Available") { client.WriteMessage("3available"); }
            if ((contact3status == "Away") || (contact3status == "Off work") || (contact3status == "Be right back") || (contact3status == "Inactive")) { client.WriteMessage("3away"); }
            if ((contact3status == "Busy") || (contact3status == "In a meeting") || (contact3status == "In a call") || (contact3status == "In a conference call")) { client.WriteMessage("3busy"); }
            if (contact3status == "Do not disturb") { client.WriteMessage("3dnd"); }
            if (contact3status == "Offline") { client.WriteMessage("3na"); }
            if (contact3status == "Out of Office") { client.WriteMessage("3ooo"); }
        }

        /// <summary>
        /// Slot 4: same steps with prefix 4. For example, "Inactive" sends "4away".
        /// </summary>
        private void contact4_ContactInformationChanged(object sender, ContactInformationChangedEventArgs e)
        {
            WriteLineTB("Contact 4 Event");
            eventperson = (sender as Contact).Uri.ToString();
            WriteLineTB("From: " + eventperson);
            WriteLineTB("Old Status: " + contact4status);
            contact4status = (sender as Contact).GetContactInformation(ContactInformationType.Activity).ToString();
            WriteLineTB("New Status: " + contact4status);
            if (contact4status == "Available") { client.WriteMessage("4available"); }
            if ((contact4status == "Away") || (contact4status == "Off work") || (contact4status == "Be right back") || (contact4status == "Inactive")) { client.WriteMessage("4away"); }
            if ((contact4status == "Busy") || (contact4status == "In a meeting") || (contact4status == "In a call") || (contact4status == "In a conference call")) { client.WriteMessage("4busy"); }
            if (contact4status == "Do not disturb") { client.WriteMessage("4dnd"); }
            if (contact4status == "Offline") { client.WriteMessage("4na"); }
            if (contact4status == "Out of Office") { client.WriteMessage("4ooo"); }
        }

        /// <summary>
        /// Slot 5: same steps with prefix 5. For example, "Available" sends "5available".
        /// </summary>
        private void contact5_ContactInformationChanged(object sender, ContactInformationChangedEventArgs e)
        {
            WriteLineTB("Contact 5 Event");
            eventperson = (sender as Contact).Uri.ToString();
            WriteLineTB("From: " + eventperson);
            WriteLineTB("Old Status: " + contact5status);
            contact5status = (sender as Contact).GetContactInformation(ContactInformationType.Activity).ToString();
            WriteLineTB("New Status: " + contact5status);
            if (contact5status == "Available") { client.WriteMessage("5available"); }
            if ((contact5status == "Away") || (contact5status == "Off work") || (contact5status == "Be right back") || (contact5status == "Inactive")) { client.WriteMessage("5away"); }
            if ((contact5status == "Busy") || (contact5status == "In a meeting") || (contact5status == "In a call") || (contact5status == "In a conference call")) { client.WriteMessage("5busy"); }
            if (contact5status == "Do not disturb") { client.WriteMessage("5dnd"); }
            if (contact5status == "Offline") { client.WriteMessage("5na"); }
            if (contact5status == "Out of Office") { client.WriteMessage("5ooo"); }
        }

        /// <summary>
        /// Slots 6 to 12 log the change like slots 2 to 5, but send the same unprefixed "busy"
        /// message whatever the new status is, so the message carries no slot number.
        /// </summary>
        private void contact6_ContactInformationChanged(object sender, ContactInformationChangedEventArgs e)
        {
            WriteLineTB("Contact 6 Event");
            eventperson = (sender as Contact).Uri.ToString();
            WriteLineTB("From: " + eventperson);
            WriteLineTB("Old Status: " + contact6status);
            contact6status = (sender as Contact).GetContactInformation(ContactInformationType.Activity).ToString();
            WriteLineTB("New Status: " + contact6status);
            client.WriteMessage("busy");
        }

        /// <summary>
        /// Slot 7: same steps as slot 6.
        /// </summary>
        private void contact7_ContactInformationChanged(object sender, ContactInformationChangedEventArgs e)
        {
            WriteLineTB("Contact 7 Event");
            eventperson = (sender as Contact).Uri.ToString();
            WriteLineTB("From: " + eventperson);
            WriteLineTB("Old Status: " + contact7status);
            contact7status = (sender as Contact).GetContactInformation(ContactInformationType.Activity).ToString();
            WriteLineTB("New Status: " + contact7status);
            client.WriteMessage("busy");
        }
        /// <summary>
        /// Slot 8: same steps as slot 6.
        /// </summary>
        private void contact8_ContactInformationChanged(object sender, ContactInformationChangedEventArgs e)
        {
            WriteLineTB("Contact 8 Event");
            eventperson = (sender as Contact).Uri.ToString();
            WriteLineTB("From: " + eventperson);
            WriteLineTB("Old Status: " + contact8status);
            contact8status = (sender as Contact).GetContactInformation(ContactInformationType.Activity).ToString();
            WriteLineTB("New Status: " + contact8status);
            client.WriteMessage("busy");
        }
        /// <summary>
        /// Slot 9: same steps as slot 6.
        /// </summary>
        private void contact9_ContactInformationChanged(object sender, ContactInformationChangedEventArgs e)
        {
            WriteLineTB("Contact 9 Event");
            eventperson = (sender as Contact).Uri.ToString();
            WriteLineTB("From: " + eventperson);
            WriteLineTB("Old Status: " + contact9status);
            contact9status = (sender as Contact).GetContactInformation(ContactInformationType.Activity).ToString();
            WriteLineTB("New Status: " + contact9status);
            client.WriteMessage("busy");
        }

        /// <summary>
        /// Slot 10: same steps as slot 6.
        /// </summary>
        private void contact10_ContactInformationChanged(object sender, ContactInformationChangedEventArgs e)
        {
            WriteLineTB("Contact 10 Event");
            eventperson = (sender as Contact).Uri.ToString();
            WriteLineTB("From: " + eventperson);
            WriteLineTB("Old Status: " + contact10status);
            contact10status = (sender as Contact).GetContactInformation(ContactInformationType.Activity).ToString();
            WriteLineTB("New Status: " + contact10status);
            client.WriteMessage("busy");
        }
        /// <summary>
        /// Slot 11: same steps as slot 6.
        /// </summary>
        private void contact11_ContactInformationChanged(object sender, ContactInformationChangedEventArgs e)
        {
            WriteLineTB("Contact 11 Event");
            eventperson = (sender as Contact).Uri.ToString();
            WriteLineTB("From: " + eventperson);
            WriteLineTB("Old Status: " + contact11status);
            contact11status = (sender as Contact).GetContactInformation(ContactInformationType.Activity).ToString();
            WriteLineTB("New Status: " + contact11status);
            client.WriteMessage("busy");
        }
        /// <summary>
        /// Slot 12: same steps as slot 6. This is the last handler that EnterDisconnectedState
        /// removes.
        /// </summary>
        private void contact12_ContactInformationChanged(object sender, ContactInformationChangedEventArgs e)
        {
            WriteLineTB("Contact 12 Event");
            eventperson = (sender as Contact).Uri.ToString();
            WriteLineTB("From: " + eventperson);
            WriteLineTB("Old Status: " + contact12status);
            contact12status = (sender as Contact).GetContactInformation(ContactInformationType.Activity).ToString();
            WriteLineTB("New Status: " + contact12status);
            client.WriteMessage("busy");
        }
    }
}
