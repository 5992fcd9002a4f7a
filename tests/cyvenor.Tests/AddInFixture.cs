/*
 * Starts a publication server on a free loopback port, points the add-in's apiUrl setting at it,
 * and loads the add-in into a shown host window, all once for the whole test collection. Tests
 * reach the controls of the newest visible pane through Find and Items. They share
 * Properties.Settings.Default, so settings one test writes are seen by the next.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using OutlookHost;
using PublicationServer;
using Xunit;

namespace cyvenor.Tests
{
    /// <summary>One stand-in server and one add-in, loaded by the host as Outlook would, for all the tests.</summary>
    public sealed class AddInFixture : IDisposable
    {
        readonly string apiUrl;

        public AddInFixture()
        {
            // Port 0 makes the system choose a free port, which is read and then released for the
            // server to bind.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new Server(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.json"));
            apiUrl = "http://127.0.0.1:" + port + "/api/v2/";
            Properties.Settings.Default["apiUrl"] = apiUrl;
            Host = new AddInHost(typeof(ThisAddIn).Assembly.Location);
            Host.Window.Show();
        }

        public Server Server { get; }
        public AddInHost Host { get; }
        public Account Account => Server.Accounts[0];

        public CustomTaskPane Pane => Host.TaskPanes.Last(p => p.Visible);

        /// <summary>
        /// Searches nested controls by name; Single fails the test when none or several match.
        /// </summary>
        public T Find<T>(string name) where T : Control => (T)Pane.Control.Controls.Find(name, true).Single();

        public void PressRibbonButton() => ((ToolStripButton)Host.Window.Ribbon.Items["PublicationButton"]).PerformClick();

        /// <summary>Settings as the add-in reads them when started again, pointed at the server as the host's config does.</summary>
        public void Restart()
        {
            Properties.Settings.Default.Reload();
            // Reload drops the in-memory apiUrl along with other unsaved changes, so it is written
            // again.
            Properties.Settings.Default["apiUrl"] = apiUrl;
        }

        public void SignOut() => Globals.ThisAddIn.SignOut();

        /// <summary>Signed in, with the publication list open on the given workspace.</summary>
        public void OpenList(string workspace = "Personal Workspace")
        {
            Properties.Settings.Default.apiKey = Account.apiKey;
            Properties.Settings.Default.selectedWorkspace = workspace;
            PressRibbonButton();
            Assert.Equal("Select", Pane.Title);
        }

        public string[] Items(string listName)
        {
            var list = Find<ListControl>(listName);
            // The workspace list is a ComboBox and the publication list a ListBox, and each
            // exposes Items as its own property.
            IList items = list is ListBox box ? (IList)box.Items : ((ComboBox)list).Items;
            return items.Cast<object>().Select(list.GetItemText).ToArray();
        }

        public void Dispose()
        {
            Host.Window.Close();
            Server.Dispose();
        }
    }

    [CollectionDefinition("add-in")]
    public class AddInCollection : ICollectionFixture<AddInFixture> { }
}
