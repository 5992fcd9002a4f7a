// Stand-in for the Outlook program itself: `Outlook.exe <path of the built add-in>` loads the add-in as Outlook
// does, shows its ribbon button, its task panes and one compose window, and sends from that window.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Outlook;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Forms = System.Windows.Forms;

namespace OutlookHost
{
    public sealed class AddInHost : IServiceProvider
    {
        readonly Factory factory;

        public AddInHost(string addInPath)
        {
            string book = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AddressBook.txt");
            Application = new Microsoft.Office.Interop.Outlook.Application(ReadAddressBook(book));
            Window = new ComposeWindow(Application);
            factory = new Factory(Window);

            // Outlook gives each add-in a domain based in its folder: its references resolve from there.
            string folder = Path.GetDirectoryName(addInPath);
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string reference = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(reference) ? Assembly.LoadFrom(reference) : null;
            };
            Type startup = Assembly.LoadFrom(addInPath).GetTypes()
                .First(t => t.IsDefined(typeof(StartupObjectAttribute), false));
            AddIn = (OutlookAddInBase)Activator.CreateInstance(startup, factory, this);
            AddIn.Start();
            LoadRibbon(AddIn.RequestRibbon());
            Window.FormClosed += (s, e) => AddIn.Stop();
            Window.Open(new MailItem(Application));
        }

        public Microsoft.Office.Interop.Outlook.Application Application { get; }
        public ComposeWindow Window { get; }
        public OutlookAddInBase AddIn { get; }

        /// <summary>The task panes the add-in has made, in order.</summary>
        public IList<Microsoft.Office.Tools.CustomTaskPane> TaskPanes => factory.TaskPanes.Panes;

        object IServiceProvider.GetService(Type serviceType)
        {
            return serviceType == typeof(Microsoft.Office.Interop.Outlook.Application) ? Application : null;
        }

        /// <summary>A line a list: "name: member; member", a member being an address or another list.</summary>
        static IDictionary<string, string[]> ReadAddressBook(string path)
        {
            var lists = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
            if (!File.Exists(path)) return lists;
            foreach (string line in File.ReadAllLines(path).Where(l => l.Contains(':') && !l.StartsWith("#")))
            {
                int colon = line.IndexOf(':');
                lists[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Split(';')
                    .Select(m => m.Trim()).Where(m => m != "").ToArray();
            }
            return lists;
        }

        /// <summary>Makes the buttons of the ribbon XML and calls the callbacks it names, as Office does.</summary>
        void LoadRibbon(IRibbonExtensibility ribbon)
        {
            // Only the compose ribbon ID is asked for here, while Outlook calls GetCustomUI for
            // each ribbon type it loads, such as Microsoft.Outlook.Explorer for its main window.
            XElement ui = XDocument.Parse(ribbon.GetCustomUI("Microsoft.Outlook.Mail.Compose")).Root;
            Callback(ribbon, (string)ui.Attribute("onLoad"), new RibbonUI());
            // Only button elements become controls here, and only their id, label, getImage and
            // onAction are read; Outlook also builds the tabs and groups around them and honours
            // the other attributes and callbacks, such as imageMso or getVisible.
            foreach (XElement button in ui.Descendants(ui.Name.Namespace + "button"))
            {
                var control = new RibbonControl((string)button.Attribute("id"));
                var item = new ToolStripButton((string)button.Attribute("label"))
                {
                    Name = control.Id,
                    TextImageRelation = TextImageRelation.ImageAboveText,
                    Image = (Image)Callback(ribbon, (string)button.Attribute("getImage"), control)
                };
                string onAction = (string)button.Attribute("onAction");
                item.Click += (s, e) => Callback(ribbon, onAction, control);
                Window.Ribbon.Items.Add(item);
            }
        }

        static object Callback(object ribbon, string name, object argument)
        {
            return name == null ? null : ribbon.GetType().GetMethod(name).Invoke(ribbon, new[] { argument });
        }

        class RibbonUI : IRibbonUI { }

        class RibbonControl : IRibbonControl
        {
            public RibbonControl(string id) { Id = id; }
            public string Id { get; }
        }

        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Outlook.exe <path of the add-in's dll>");
                Environment.Exit(2);
            }
            Forms.Application.Run(new AddInHost(Path.GetFullPath(args[0])).Window);
        }
    }

    /// <summary>The compose window of one new mail (an Inspector), with the ribbon and the task panes beside it.</summary>
    public sealed class ComposeWindow : Form
    {
        readonly Microsoft.Office.Interop.Outlook.Application application;
        readonly TableLayoutPanel fields = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
        readonly List<Action> refreshers = new List<Action>();
        MailItem mail;

        internal ComposeWindow(Microsoft.Office.Interop.Outlook.Application application)
        {
            this.application = application;
            Text = "Untitled - Message (HTML)";
            Size = new Size(900, 600);
            Ribbon.ImageScalingSize = new Size(32, 32);
            var send = new ToolStripButton("Send") { Name = "Send" };
            send.Click += (s, e) => Send();
            Ribbon.Items.Add(send);
            fields.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            fields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            To = Field("To", m => m.To, (m, v) => m.To = v);
            CC = Field("CC", m => m.CC, (m, v) => m.CC = v);
            BCC = Field("BCC", m => m.BCC, (m, v) => m.BCC = v);
            Subject = Field("Subject", m => m.Subject, (m, v) => m.Subject = v);
            Body = Field("Body", m => m.HTMLBody, (m, v) => m.HTMLBody = v);
            Body.Multiline = true;
            Body.ScrollBars = ScrollBars.Vertical;
            Body.Dock = DockStyle.Fill;
            fields.RowStyles[4] = new RowStyle(SizeType.Percent, 100);
            Controls.Add(fields);
            Controls.Add(Ribbon);
        }

        public ToolStrip Ribbon { get; } = new ToolStrip { Dock = DockStyle.Top };
        public TextBox To { get; }
        public TextBox CC { get; }
        public TextBox BCC { get; }
        public TextBox Subject { get; }
        public TextBox Body { get; }

        internal void Open(MailItem item)
        {
            mail = item;
            mail.Changed += (s, e) => refreshers.ForEach(r => r());
            refreshers.ForEach(r => r());
            application.Inspectors.Open(mail);
        }

        /// <summary>Once the mail has gone (or the add-in deleted it), the window holds a new one.</summary>
        void Send()
        {
            // Outlook closes the compose window after a send, but this host keeps its one window
            // and loads a fresh mail only when the old one reached SentItems or was deleted, so a
            // send canceled in ItemSend leaves the old mail in place.
            MailItem sending = mail;
            sending.Send();
            if (sending.Deleted || application.SentItems.Contains(sending))
                Open(new MailItem(application));
        }

        TextBox Field(string label, Func<MailItem, string> get, Action<MailItem, string> set)
        {
            var box = new TextBox { Dock = DockStyle.Top };
            box.TextChanged += (s, e) => { if (mail != null && box.Text != (get(mail) ?? "")) set(mail, box.Text); };
            refreshers.Add(() => { if (box.Text != (get(mail) ?? "")) box.Text = get(mail) ?? ""; });
            fields.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            fields.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            fields.Controls.Add(box);
            return box;
        }
    }
}
