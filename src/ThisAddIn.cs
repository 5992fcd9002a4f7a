/*
 * Runs an Outlook add-in that signs in to a web API, shows the user's workspaces and publications
 * in a task pane, and rewrites outgoing mail that carries a publication. OpenPanel chooses between
 * the sign-in pane and GetPubList, which fetches the list, stores it in PubListData and fills the
 * pane through ListWorkspaces and then ListPubs. The API key in Settings is shared state:
 * SaveAPIKey writes it, SignOut blanks it, and each authenticated request sends it as a Basic
 * password. At send time Application_ItemSend refreshes the embedded publication HTML and puts in
 * one shared style, and with unique tracking on it sends a separately salted copy to each expanded
 * recipient.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Tools;
using System.Diagnostics;
using Microsoft.Office.Interop.Outlook;
using System.Net;
using System.IO;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace cyvenor {
    public partial class ThisAddIn {

        /// <summary>
        /// Holds the deserialized WorkspaceList. It is typed dynamic, so the list methods reach
        /// data, name, pubs, id and title by late binding. It is null until GetPubList has run, and
        /// in that case the list methods fall back to the personal workspace or show nothing.
        /// </summary>
        public dynamic PubListData;

        /// <summary>
        /// The one pane currently shown. Each switch removes it from CustomTaskPanes before a new
        /// page is added and stored here, so only the latest page stays attached.
        /// </summary>
        private Microsoft.Office.Tools.CustomTaskPane myCustomTaskPane;
        private PublicationListPage publicationListPage;
        private loginWindow loginPage;
        private welcome welcomePage;

        /// <summary>
        /// Gives Outlook a Ribbon instance as the add-in's ribbon customization.
        /// </summary>
        protected override Microsoft.Office.Core.IRibbonExtensibility CreateRibbonExtensibilityObject() {
            return new Ribbon();
        }

        public void OpenPanel() {

            // An empty key means no one is signed in, which selects the sign-in pane below; any
            // other value goes straight to the publication list.
            string apiKey = Properties.Settings.Default.apiKey;

            // Re-shows an existing pane first, although both branches below then remove and
            // replace it.
            if (myCustomTaskPane != null) {
                myCustomTaskPane.Visible = true;
            }

            if (apiKey == "") {
                if (myCustomTaskPane != null) {
                    this.CustomTaskPanes.Remove(myCustomTaskPane);
                }
                this.loginPage = new cyvenor.loginWindow();
                myCustomTaskPane = this.CustomTaskPanes.Add(this.loginPage, "Sign In");
                myCustomTaskPane.Visible = true;
            } else {
                GetPubList();
            }

        }

        /// <summary>
        /// The fixed salt "tocc" is used when email is null; otherwise the salt is derived from the
        /// address below.
        /// </summary>
        public string GetHTMLWithTracker(string HTML, string email) {
            string hashSalt = "tocc";
            if (email!=null) {
                //hash salt is predefined string "feefifofum" followed by the lowercased recipient email,
                //and then takes first 7 letters of resulting sha256 hash

                string saltPrefix = "feefifofum";
                email = email.ToLower();
                hashSalt = GetStringSha256Hash(saltPrefix + email).Substring(0,7);
            }

            // For salt S, ".it/open/email/" becomes ".it/uo/S/" and ".it/c/" becomes ".it/c/S/".
            // For example, a link ending ".it/c/42" turns into ".it/c/S/42".
            return HTML.Replace(".it/open/email/", ".it/uo/" + hashSalt + "/").Replace(".it/c/", ".it/c/" + hashSalt + "/");
        }

        // gets the sha256 hash of the string text as upper case hex
        public string GetStringSha256Hash(string text) {
            // Null or empty text returns an empty string instead of a hash.
            if (String.IsNullOrEmpty(text))
                return String.Empty;

            using (var sha = new System.Security.Cryptography.SHA256Managed()) {
                byte[] textData = System.Text.Encoding.UTF8.GetBytes(text);
                byte[] hash = sha.ComputeHash(textData);
                // BitConverter yields pairs such as "3F-A0-..."; removing the dashes leaves 64
                // uppercase hex characters for the 32-byte hash.
                return BitConverter.ToString(hash).Replace("-", String.Empty);
            }
        }

        /// <summary>
        /// Rebuilds the publication pane and fills it from the API. The old pane is hidden and
        /// removed first so two panes never stack, and the new one is shown before the blocking
        /// request starts.
        /// </summary>
        public void GetPubList() {

            if (myCustomTaskPane != null) {
                myCustomTaskPane.Visible = false;
                this.CustomTaskPanes.Remove(myCustomTaskPane);
            }

            this.publicationListPage = new cyvenor.PublicationListPage();

            myCustomTaskPane = this.CustomTaskPanes.Add(this.publicationListPage, "Select");

            myCustomTaskPane.Visible = true;

            // Sets TLS 1.2 for the whole process; the same line appears before each web call in
            // this class.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Properties.Settings.Default.apiUrl + "publications/listbasic?allworkspaces=true");


            string username = "";
            string password = Properties.Settings.Default.apiKey;
            // Basic credentials with an empty user name and the API key as password. For key "k1",
            // ":k1" encodes to "Omsx", so the header is "Basic Omsx".
            string svcCredentials = Convert.ToBase64String(System.Text.ASCIIEncoding.ASCII.GetBytes(username + ":" + password));
            request.Headers[System.Net.HttpRequestHeader.Authorization] = "Basic " + svcCredentials;

            request.Method = "GET";
            String text = String.Empty;
            // GetResponse throws WebException on a failing status or network error; it is not
            // caught here, so it reaches the caller.
            using (var response = (HttpWebResponse)request.GetResponse()) {

                Stream stream = response.GetResponseStream();

                var streamReader = new StreamReader(stream);

                text = streamReader.ReadToEnd();

                streamReader.Close();
                stream.Close();

            }

            // Expects JSON shaped like {"data":[{"name":..., "pubs":[{"id":"...","title":...}]}]},
            // matching the nested classes below.
            WorkspaceList data = JsonConvert.DeserializeObject<WorkspaceList>(text);

            PubListData = data;

            // The order matters. ListWorkspaces may reset selectedWorkspace to "Personal
            // Workspace" when the saved one is gone, and ListPubs filters by that setting.
            ListWorkspaces();

            ListPubs();

        }

        /// <summary>
        /// Fills the workspace selector and keeps the saved selection valid. Names are added as
        /// they arrive, but "**personal**" is compared as "Personal Workspace". If no name matches
        /// the saved selection, or no data is loaded, the setting is reset to "Personal Workspace"
        /// and saved.
        /// </summary>
        public void ListWorkspaces() {

            publicationListPage.ClearFolderList();

            // Works as a flag that is set to 1 once any workspace matches the saved selection.
            int doesworkspaceexist = 0;

            if (PubListData != null) {

                foreach (var item in PubListData.data) {

                    publicationListPage.AddWorkspace(item.name);

                    string wsname = item.name;
                    if (wsname == "**personal**") {
                        wsname = "Personal Workspace";
                    }

                    if (wsname == Properties.Settings.Default.selectedWorkspace) {
                        doesworkspaceexist = 1;
                    }

                }

                if (doesworkspaceexist == 0) {
                    Properties.Settings.Default.selectedWorkspace = "Personal Workspace";
                    Properties.Settings.Default.Save();
                }

            } else {
                publicationListPage.AddWorkspace("Personal Workspace");

                Properties.Settings.Default.selectedWorkspace = "Personal Workspace";
                Properties.Settings.Default.Save();
            }

            // Called last so the selector reflects the setting as just validated.
            publicationListPage.SelectWorkspace();

        }

        /// <summary>
        /// Repeats the ListWorkspaces steps exactly, except that it empties the list through
        /// ClearWorkspaceList instead of ClearFolderList.
        /// </summary>
        public void ListFolders() {

            publicationListPage.ClearWorkspaceList();

            int doesworkspaceexist = 0;

            if (PubListData != null) {

                foreach (var item in PubListData.data) {

                    publicationListPage.AddWorkspace(item.name);

                    string wsname = item.name;
                    if (wsname == "**personal**") {
                        wsname = "Personal Workspace";
                    }

                    if (wsname == Properties.Settings.Default.selectedWorkspace) {
                        doesworkspaceexist = 1;
                    }

                }

                if (doesworkspaceexist == 0) {
                    Properties.Settings.Default.selectedWorkspace = "Personal Workspace";
                    Properties.Settings.Default.Save();
                }

            } else {
                publicationListPage.AddWorkspace("Personal Workspace");

                Properties.Settings.Default.selectedWorkspace = "Personal Workspace";
                Properties.Settings.Default.Save();
            }

            publicationListPage.SelectWorkspace();
        }

        /// <summary>
        /// Lists only the publications of the workspace named in selectedWorkspace, matching
        /// "**personal**" as "Personal Workspace". With no data loaded, the list stays empty after
        /// clearing.
        /// </summary>
        public void ListPubs() {

            publicationListPage.ClearList();

            if (PubListData != null) {

                foreach (var item in PubListData.data) {

                    string wsname = item.name;
                    if (wsname == "**personal**") {
                        wsname = "Personal Workspace";
                    }

                    if (wsname == Properties.Settings.Default.selectedWorkspace) {

                        foreach (var pub in item.pubs) {

                            // Ids arrive as JSON strings and are parsed for the page; a
                            // non-numeric id makes int.Parse throw FormatException.
                            int id = int.Parse(pub.id);

                            string title = pub.title;

                            publicationListPage.AddItem(id, title);

                        }

                    }

                }

            }

        }

        /// <summary>
        /// Persists the key and then replaces the current pane with the welcome page titled
        /// "IMPORTANT". The pane is used without a null check, so a pane must already be showing,
        /// as the sign-in pane is after OpenPanel.
        /// </summary>
        public void SaveAPIKey(string apiKey) {
            Properties.Settings.Default.apiKey = apiKey;
            Properties.Settings.Default.Save();

            this.loginPage = new cyvenor.loginWindow();

            myCustomTaskPane.Visible = false;
            this.CustomTaskPanes.Remove(myCustomTaskPane);

            this.welcomePage = new cyvenor.welcome();
            myCustomTaskPane = this.CustomTaskPanes.Add(this.welcomePage, "IMPORTANT");
            myCustomTaskPane.Visible = true;

        }

        /// <summary>
        /// Exchanges an email and password for an API key and returns the raw response body. A null
        /// email is sent as empty. The password is ASCII-encoded, Base64-encoded and URL-escaped,
        /// so '+', '/' and '=' survive the query string; "pw!" travels as "cHch", flagged with
        /// base64pw=true.
        /// </summary>
        public string GetAPIKey(string email, string password) {

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Properties.Settings.Default.apiUrl + "me/apikey?app=outlook&email=" + Uri.EscapeDataString(email ?? "") + "&pw=" + Uri.EscapeDataString(Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(password))) + "&base64pw=true");

            request.Method = "GET";

            string text = string.Empty;

            using (System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse()) {

                Stream stream = response.GetResponseStream();

                var streamReader = new StreamReader(stream);

                text = streamReader.ReadToEnd();

                streamReader.Close();
                stream.Close();

            }

            return text;

        }

        /// <summary>
        /// Appends html to the body of the mail open in the active inspector. ActiveInspector() is
        /// null when no item window is open, and the cast gives null for non-mail items; in either
        /// case nothing changes.
        /// </summary>
        public void AddPublication(string html) {
            Outlook.MailItem vstoMail = Globals.ThisAddIn.Application.ActiveInspector()?.CurrentItem as Outlook.MailItem;
            if (vstoMail == null) {
                return;
            }
            vstoMail.HTMLBody += html;

        }

        /// <summary>
        /// Fetches the email HTML of publication id with the same Basic credentials as GetPubList
        /// and returns the body text. Application_ItemSend splices this text into outgoing mail.
        /// </summary>
        public string GetPublication(int id) {

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Properties.Settings.Default.apiUrl + "publications/" + id + "/html/email?markers=true");

            string username = "";
            string password = Properties.Settings.Default.apiKey;
            string svcCredentials = Convert.ToBase64String(System.Text.ASCIIEncoding.ASCII.GetBytes(username + ":" + password));
            request.Headers[System.Net.HttpRequestHeader.Authorization] = "Basic " + svcCredentials;

            request.Method = "GET";
            String text = String.Empty;
            using (var response = (HttpWebResponse)request.GetResponse()) {

                Stream stream = response.GetResponseStream();

                var streamReader = new StreamReader(stream);

                text = streamReader.ReadToEnd();

                streamReader.Close();
                stream.Close();

            }
            return text;
        }

        /// <summary>
        /// Blanking the key makes the next OpenPanel show the sign-in pane again.
        /// </summary>
        public void SignOut() {
            Properties.Settings.Default.apiKey = "";
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Hooks the send and new-inspector events once the add-in starts; InternalStartup wires
        /// this handler to Startup.
        /// </summary>
        private void ThisAddIn_Startup(object sender, System.EventArgs e) {
            Application.ItemSend += new Outlook.ApplicationEvents_11_ItemSendEventHandler(Application_ItemSend);
            Application.Inspectors.NewInspector += new Outlook.InspectorsEvents_NewInspectorEventHandler(Inspectors_NewInspector);
        }

        private void ThisAddIn_Shutdown(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// Plain classes that Newtonsoft.Json fills by field name from the publication list
        /// response; id stays a string until ListPubs parses it.
        /// </summary>
        public class WorkspaceList {
            public List<Workspace> data;

            public WorkspaceList() {

            }
        }

        public class Workspace {
            public string name;
            public List<Pub> pubs;

            public Workspace() {
            }
        }

        public class Pub {
            public string id;
            public string title;

            public Pub() {

            }
        }

        /// <summary>
        /// Runs for each item Outlook sends. Only mail whose HTML has the container marker past
        /// position 0 and an "/open/email/" link is changed; other items pass through untouched.
        /// </summary>
        private void Application_ItemSend(object Item, ref bool Cancel) {

            Outlook.MailItem mail = Item as Outlook.MailItem;

            // A single shared stylesheet that replaces each style block in the outgoing HTML.
            string style = @"<style>.body { background-color: #F9F9F9 } p {margin-top: 16px; margin-bottom: 16px;} a { color: inherit; text-decoration: none !important; text-decoration: none; } a.cta_button { color: #fff } @media screen and (max-width:560px) { .row{ width:100%!important; width:100%; } .fi{ font-size:14px!important; } .ttl, .ttl a{ font-size: 22px!important; } .dscr, .dscr p, .dscr span:not(.ignoresize), .dscr div, .dscr .div{ font-size: 18px !important; font-size: 18px; } .small-12 .dscr{ width: 100%; width:100%!important; min-width:100%; } .small-float-center, .small-text-center { text-align: center !important; } .small-float-center { margin: 0 auto !important; float: none !important; } .small-text-left { text-align: left !important; } .small-text-right { text-align: right !important; } .hide-for-large { display: block !important; width: auto !important; overflow: visible !important; max-height: none !important; font-size: inherit !important; line-height: inherit !important } center{ min-width:0!important; } table.container{ width: 100%!important; } table.body table.container .hide-for-large, table.body table.container .row.hide-for-large { display: table !important; width: 100% !important } table.body table.container .callout-inner.hide-for-large { display: table-cell !important; width: 100% !important } table.body table.container .show-for-large { display: none !important; width: 0; mso-hide: all; overflow: hidden } td.small-1, td.small-10, td.small-11, td.small-12, td.small-2, td.small-3, td.small-4, td.small-5, td.small-7, td.small-8, td.small-9, th.small-1, th.small-10, th.small-11, th.small-12, th.small-2, th.small-3, th.small-4, th.small-5, th.small-7, th.small-8, th.small-9 { display: inline-block !important } table.body img { width: auto; height: auto } table.body center { min-width: 0 !important } table.body .container { width: 95% !important } table.body .column, table.body .columns { height: auto !important; -moz-box-sizing: border-box; -webkit-box-sizing: border-box; box-sizing: border-box; } table.body .columns.large-6, table.body .columns.large-4, table.body .columns.large-3{ padding-left: 8px !important; padding-right: 8px !important } table.body .collapse .column, table.body .collapse .columns, table.body .column .column, table.body .column .columns, table.body .columns .column, table.body .columns .columns { padding-left: 0 !important; padding-right: 0 !important } td.small-1, th.small-1 { width: 8.33333% !important } td.small-2, th.small-2 { width: 16.66667% !important } td.small-3, th.small-3 { width: 25% !important } td.small-4, th.small-4, img.small-4 { width: 33.33333% !important } td.small-5, th.small-5 { width: 41.66667% !important } td.small-6, th.small-6, img.small-6 { display: inline-block !important; width: 50% !important } td.small-7, th.small-7 { width: 58.33333% !important } td.small-8, th.small-8 { width: 66.66667% !important } td.small-9, th.small-9 { width: 75% !important } td.small-10, th.small-10 { width: 83.33333% !important } td.small-11, th.small-11 { width: 91.66667% !important } td.small-12, th.small-12, img.small-12 { width: 100% !important } .column td.small-12, .column th.small-12, .columns td.small-12, .columns th.small-12 { display: block !important; width: 100% !important } img.sclbtn{ min-width:24px!important; min-height:24px!important; max-width:100px!important; max-width:100px!important; } .mcnPreviewText{ display:none !important; } }</style>";

            if (mail != null) {

                int containerIndex = mail.HTMLBody.IndexOf("jalnelioemailcontainer");

                if (containerIndex > 0) {

                    // The + 12 skips the length of "/open/email/". A miss gives -1 + 12 = 11,
                    // which the > 11 test rejects.
                    int pubIdStart = mail.HTMLBody.IndexOf("/open/email/") + 12;

                    if (pubIdStart > 11) {

                        // Takes 15 characters after the prefix and cuts them at the first "/". For
                        // ".../open/email/1234/abc" the slice starts "1234/abc", IndexOf gives 4
                        // and pubId is "1234". Substring throws if fewer than 15 characters remain
                        // or no "/" falls within them.
                        string pubIdAndRest = mail.HTMLBody.Substring(pubIdStart, 15);

                        int pubIdLength = pubIdAndRest.IndexOf("/");

                        string pubId = mail.HTMLBody.Substring(pubIdStart, pubIdLength);

                        // Downloads fresh HTML for that publication synchronously, while the send
                        // waits.
                        string HTMLOfSelectedPub = GetPublication(int.Parse(pubId));

                        string body = mail.HTMLBody.Substring(0, containerIndex);

                        // Cuts the body at the last "<table" before the container marker, keeping
                        // only what precedes the container's table.
                        int bodystart_index = body.LastIndexOf("<table");

                        body = mail.HTMLBody.Substring(0, bodystart_index);

                        // The tail resumes after the first "</table>" that follows this marker; +
                        // 8 is the length of "</table>". The body becomes prefix, then new
                        // publication HTML, then tail, which drops the old embedded copy. Without
                        // the marker the body keeps its content.
                        int jalneliobodystart_index = mail.HTMLBody.IndexOf(">*--*#|#*--*<");

                        if (jalneliobodystart_index >= 0) {

                            string temphtmlbod = mail.HTMLBody.Substring(jalneliobodystart_index);

                            int jalnelio_index = jalneliobodystart_index + temphtmlbod.IndexOf("</table>") + 8;

                            string jalneliobody = mail.HTMLBody.Substring(jalnelio_index);

                            mail.HTMLBody = body + HTMLOfSelectedPub + jalneliobody;

                        }

                        //now replace every style block with the single shared style:
                        mail.HTMLBody = System.Text.RegularExpressions.Regex.Replace(mail.HTMLBody, @"(<style.+?</style>)", style, System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                        // With unique tracking on, each address gets its own copy with its own
                        // salt, and the original is cancelled.
                        if (Properties.Settings.Default.uniqueTracking == true) {

                            Debug.WriteLine("unique tracking ENABLED");

                            List<Outlook.MailItem> sentMailItems = new List<Outlook.MailItem>();
                            int mailCount=0;

                            Outlook.Recipients recips = mail.Recipients;
                            // A copy with every recipient cleared, which serves as the template
                            // for each per-address copy.
                            Outlook.MailItem safeMail = mail.Copy();

                            safeMail.To = null;
                            safeMail.CC = null;
                            safeMail.BCC = null;
                            safeMail.Recipients.ResolveAll();

                            foreach (Outlook.Recipient recip in recips) {
                                Outlook.PropertyAccessor pa = recip.PropertyAccessor;

                                string recipientType = recip.AddressEntry.AddressEntryUserType.ToString();

                                // Distribution lists are expanded through their Exchange members;
                                // other recipients give the address read through PropertyAccessor.
                                if (recipientType == "olExchangeDistributionListAddressEntry") {
                                    // This Recipient is an Exchange distribution list, open it.  
                                    Outlook.ExchangeDistributionList list = recip.AddressEntry.GetExchangeDistributionList();
                                    Outlook.AddressEntries DLMembers = list.GetExchangeDistributionListMembers();

                                    recursiveDistributionListProcessing(DLMembers);
                                    
                                } else {

                                    string smtpAddress = pa.GetProperty("http://schemas.microsoft.com/mapi/proptag/0x39FE001E").ToString();

                                    AddRecipient(smtpAddress);

                                }

                            }

                            // The copies are sent only after every recipient has been gathered,
                            // each one to its single address.
                            foreach (MailItem thismail in sentMailItems) {
                                thismail.Recipients.ResolveAll();
                                thismail.Send();
                            }

                            // Deletes the template so it does not remain among the items.
                            safeMail.Delete();

                            // Rewrites the original into a note to the sender that reports
                            // mailCount, the number of distinct addresses. It is then deleted, and
                            // Cancel = true stops Outlook from sending it, so the per-address
                            // copies are what goes out.
                            string senderSMTPAddress = mail.SenderEmailAddress;

                            mail.To = senderSMTPAddress;
                            mail.Subject = "Mail sent: " + mail.Subject;
                            mail.HTMLBody = "<p>Your email was sent successfully to: " + mailCount.ToString() + " addresses</p>";
                            mail.BCC = null;
                            mail.CC = null;

                            mail.Recipients.ResolveAll();
                            mail.Delete();

                            Cancel = true;

                            // Adds one copy per distinct address; a repeat, such as someone in
                            // both To and a list, is skipped by matching To. mailCount equals the
                            // list count before Add, so sentMailItems[mailCount] is the copy just
                            // added. That copy gets its To and salted HTML before the count
                            // advances.
                            void AddRecipient(string email) {
                                if (sentMailItems.Exists(x => x.To == email)) {
                                    
                                } else {

                                    sentMailItems.Add(safeMail.Copy());

                                    sentMailItems[mailCount].To = email;
                                    sentMailItems[mailCount].HTMLBody = GetHTMLWithTracker(sentMailItems[mailCount].HTMLBody, email);

                                    mailCount++;
                                }
                            }

                            // Walks nested lists depth first. Entries whose GetExchangeUser
                            // returns null are skipped.
                            void recursiveDistributionListProcessing(Outlook.AddressEntries DLMembers)
                            {
                                foreach (Outlook.AddressEntry recipient in DLMembers)
                                {
                                    string recipientType = recipient.AddressEntryUserType.ToString();
                                    if (recipientType == "olExchangeDistributionListAddressEntry")
                                    {
                                        Outlook.ExchangeDistributionList list = recipient.GetExchangeDistributionList();
                                        Outlook.AddressEntries DLMembers2 = list.GetExchangeDistributionListMembers();
                                        recursiveDistributionListProcessing(DLMembers2);
                                    }
                                    else
                                    {
                                        Outlook.ExchangeUser member = recipient.GetExchangeUser();
                                        if (member != null)
                                        {
                                            string thisprimarysmtp = member.PrimarySmtpAddress;
                                            AddRecipient(thisprimarysmtp);
                                        }
                                    }
                                }
                            }

                        } else {
                            Debug.WriteLine("unique tracking DISABLED");
                        }

                    }

                }


            }

        }

        private void Inspectors_NewInspector(
    Microsoft.Office.Interop.Outlook.Inspector Inspector) {

            Outlook.MailItem mailItem = Inspector.CurrentItem as Outlook.MailItem;

        }

        /// <summary>
        /// FinishInitialization calls this before OnStartup, so the Startup and Shutdown handlers
        /// are attached before those events fire.
        /// </summary>
        private void InternalStartup() {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }
    }

}
