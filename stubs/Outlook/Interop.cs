// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook): just the members that src/ calls,
// working on the host's one compose window, its sent items and its small address book (AddressBook.txt).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    public delegate void ApplicationEvents_11_ItemSendEventHandler(object Item, ref bool Cancel);

    public delegate void InspectorsEvents_NewInspectorEventHandler(Inspector Inspector);

    public class Application
    {
        internal const string Account = "me@localhost";
        readonly IDictionary<string, string[]> distributionLists;

        internal Application(IDictionary<string, string[]> distributionLists)
        {
            this.distributionLists = distributionLists;
        }

        public event ApplicationEvents_11_ItemSendEventHandler ItemSend;

        public Inspectors Inspectors { get; } = new Inspectors();

        /// <summary>What went out, in order.</summary>
        public List<MailItem> SentItems { get; } = new List<MailItem>();

        public Inspector ActiveInspector()
        {
            return Inspectors.Active;
        }

        internal void Send(MailItem mail)
        {
            bool cancel = false;
            ItemSend?.Invoke(mail, ref cancel);
            if (cancel) return;
            SentItems.Add(mail);
            // Sending here only records the mail in SentItems and prints it, whereas Outlook
            // delivers it through the sending account.
            Console.WriteLine($"Sent to: {mail.To}; CC: {mail.CC}; BCC: {mail.BCC}\nSubject: {mail.Subject}\n{mail.HTMLBody}\n");
        }

        internal AddressEntry Entry(string name, OlAddressEntryUserType type)
        {
            string[] members;
            if (distributionLists.TryGetValue(name, out members))
                return new AddressEntry(name, OlAddressEntryUserType.olExchangeDistributionListAddressEntry,
                    new AddressEntries(members.Select(m => Entry(m, OlAddressEntryUserType.olExchangeUserAddressEntry))));
            return new AddressEntry(name, type, null);
        }
    }

    public class Inspectors
    {
        public event InspectorsEvents_NewInspectorEventHandler NewInspector;

        internal Inspector Active { get; private set; }

        internal void Open(MailItem item)
        {
            Active = new Inspector(item);
            NewInspector?.Invoke(Active);
        }
    }

    public class Inspector
    {
        internal Inspector(object item)
        {
            CurrentItem = item;
        }

        public object CurrentItem { get; }
    }

    public class Explorer { }

    public class MailItem
    {
        readonly Application application;
        string to, cc, bcc, subject, htmlBody = "<html><body></body></html>";

        internal MailItem(Application application)
        {
            this.application = application;
        }

        internal event EventHandler Changed;
        internal bool Deleted { get; private set; }

        public string To { get { return to; } set { Set(ref to, value); } }
        public string CC { get { return cc; } set { Set(ref cc, value); } }
        public string BCC { get { return bcc; } set { Set(ref bcc, value); } }
        public string Subject { get { return subject; } set { Set(ref subject, value); } }
        public string HTMLBody { get { return htmlBody; } set { Set(ref htmlBody, value); } }
        public string SenderEmailAddress => Application.Account;

        /// <summary>Made afresh from To, CC and BCC, as Outlook keeps them in step.</summary>
        public Recipients Recipients => new Recipients(application, to, cc, bcc);

        public MailItem Copy()
        {
            return new MailItem(application) { to = to, cc = cc, bcc = bcc, subject = subject, htmlBody = htmlBody };
        }

        public void Send()
        {
            application.Send(this);
        }

        public void Delete()
        {
            // Delete only flags the item here, whereas Outlook's Delete moves the item to the
            // Deleted Items folder.
            Deleted = true;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        void Set(ref string field, string value)
        {
            field = value;
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Recipients : IEnumerable
    {
        readonly List<Recipient> items;

        internal Recipients(Application application, params string[] fields)
        {
            items = fields.SelectMany(f => (f ?? "").Split(';')).Select(n => n.Trim()).Where(n => n != "")
                .Select(n => new Recipient(application.Entry(n, OlAddressEntryUserType.olSmtpAddressEntry))).ToList();
        }

        /// <summary>Every name is either a list of the address book or an address.</summary>
        public bool ResolveAll()
        {
            // This always returns true, whatever the names are, whereas Outlook's ResolveAll
            // returns false when any recipient cannot be resolved.
            return true;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class Recipient
    {
        internal Recipient(AddressEntry entry)
        {
            AddressEntry = entry;
            PropertyAccessor = new PropertyAccessor(entry.Name);
        }

        public AddressEntry AddressEntry { get; }
        public PropertyAccessor PropertyAccessor { get; }
    }

    public class PropertyAccessor
    {
        const string SmtpAddressTag = "http://schemas.microsoft.com/mapi/proptag/0x39FE001E";
        readonly string address;

        internal PropertyAccessor(string address)
        {
            this.address = address;
        }

        public object GetProperty(string SchemaName)
        {
            // Any schema name other than the SMTP address tag throws here, and that tag gives back
            // the name the recipient was made from, whereas Outlook's PropertyAccessor reads any
            // MAPI property the recipient has.
            if (SchemaName != SmtpAddressTag) throw new ArgumentException("Unknown property: " + SchemaName);
            return address;
        }
    }

    public enum OlAddressEntryUserType
    {
        olExchangeUserAddressEntry,
        olExchangeDistributionListAddressEntry,
        olSmtpAddressEntry
    }

    public class AddressEntry
    {
        readonly AddressEntries members;

        internal AddressEntry(string name, OlAddressEntryUserType type, AddressEntries members)
        {
            Name = name;
            AddressEntryUserType = type;
            this.members = members;
        }

        internal string Name { get; }
        public OlAddressEntryUserType AddressEntryUserType { get; }

        public ExchangeDistributionList GetExchangeDistributionList()
        {
            return members == null ? null : new ExchangeDistributionList(members);
        }

        public ExchangeUser GetExchangeUser()
        {
            return AddressEntryUserType == OlAddressEntryUserType.olExchangeUserAddressEntry ? new ExchangeUser(Name) : null;
        }
    }

    public class AddressEntries : IEnumerable
    {
        readonly List<AddressEntry> entries;

        internal AddressEntries(IEnumerable<AddressEntry> entries)
        {
            this.entries = entries.ToList();
        }

        public IEnumerator GetEnumerator()
        {
            return entries.GetEnumerator();
        }
    }

    public class ExchangeDistributionList
    {
        readonly AddressEntries members;

        internal ExchangeDistributionList(AddressEntries members)
        {
            this.members = members;
        }

        public AddressEntries GetExchangeDistributionListMembers()
        {
            return members;
        }
    }

    public class ExchangeUser
    {
        internal ExchangeUser(string address)
        {
            PrimarySmtpAddress = address;
        }

        public string PrimarySmtpAddress { get; }
    }
}
