/*
 * Drives the add-in end to end through the shared fixture: sign-in, the workspace and publication
 * lists, refresh, inserting a publication, the tracking checkbox, sign-out and sending. Each test
 * first brings the add-in to a known state with SignOut or OpenList, since settings and account
 * data carry over between tests in the collection. Tests that edit account data restore it in
 * finally blocks, so later tests see the original values.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace cyvenor.Tests
{
    [Collection("add-in")]
    public class JobTests
    {
        readonly AddInFixture f;

        public JobTests(AddInFixture fixture)
        {
            f = fixture;
        }

        /// <summary>
        /// Invokes a protected On... method by reflection, matched on the exact runtime type of e,
        /// to fire events that setting a property in code does not raise.
        /// </summary>
        static void Raise(Control control, string onEvent, EventArgs e) =>
            control.GetType().GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });

        /// <summary>
        /// The item in the active inspector, that is, the mail being composed.
        /// </summary>
        MailItem Mail => (MailItem)f.Host.Application.ActiveInspector().CurrentItem;

        [Fact]
        public void Load_ShowsTheRibbonButtonWithItsImage()
        {
            Assert.Same(f.Host.AddIn, Globals.ThisAddIn);
            Assert.NotNull(f.Host.Window.Ribbon.Items["PublicationButton"].Image);
        }

        [Fact]
        public void OpenPanel_ShowsSignInWithoutKeyAndTheListWithOne()
        {
            // Signs out first, since an earlier test may have left a key saved.
            f.SignOut();
            f.PressRibbonButton();
            Assert.Equal("Sign In", f.Pane.Title);
            f.OpenList();
        }

        [Fact]
        public void SignIn_RefusesEmptyFieldsAndWrongPasswordThenSavesTheKey()
        {
            f.SignOut();
            f.PressRibbonButton();
            // Only the email is filled, so the first click must fail with a message containing
            // "enter"; after the wrong password the key must still be empty.
            f.Find<TextBox>("emailBox").Text = f.Account.email;
            f.Find<Button>("signInButton").PerformClick();
            Assert.Contains("enter", f.Find<Label>("messageLabel").Text);
            f.Find<TextBox>("passwordBox").Text = "wrong";
            f.Find<Button>("signInButton").PerformClick();
            Assert.Contains("failed", f.Find<Label>("messageLabel").Text);
            Assert.Equal("", Properties.Settings.Default.apiKey);

            f.Find<TextBox>("passwordBox").Text = f.Account.password;
            f.Find<Button>("signInButton").PerformClick();
            Assert.Equal(f.Account.apiKey, Properties.Settings.Default.apiKey);
            // A successful sign-in shows a notice titled IMPORTANT, and continueButton then leads
            // to the list.
            Assert.Equal("IMPORTANT", f.Pane.Title);
            f.Find<Button>("continueButton").PerformClick();
            Assert.Equal("Select", f.Pane.Title);
        }

        [Fact]
        public void List_ShowsWorkspacesAndFallsBackToPersonalWhenTheSavedOneIsGone()
        {
            // "Gone" is not one of the account's workspaces, so the list must fall back to
            // Personal Workspace and also write it back to the setting.
            f.OpenList("Gone");
            Assert.Equal(new[] { "Personal Workspace", "Marketing" }, f.Items("workspaceListBox"));
            Assert.Equal("Personal Workspace", f.Find<ComboBox>("workspaceListBox").Text);
            Assert.Equal("Personal Workspace", Properties.Settings.Default.selectedWorkspace);
            Assert.Equal(f.Account.workspaces[0].pubs.Select(p => p.title), f.Items("pubListBox"));
        }

        [Fact]
        public void SwitchWorkspace_SavesTheChoiceAndKeepsItAcrossRefreshAndRestart()
        {
            f.OpenList();
            var workspaces = f.Find<ComboBox>("workspaceListBox");
            workspaces.SelectedIndex = 1;
            // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so it is
            // raised here to trigger the switch.
            Raise(workspaces, "OnSelectionChangeCommitted", EventArgs.Empty);
            Assert.Equal(f.Account.workspaces[1].pubs.Select(p => p.title), f.Items("pubListBox"));

            f.Find<Button>("refreshButton").PerformClick();
            Assert.Equal("Marketing", f.Find<ComboBox>("workspaceListBox").Text);
            // After Restart reloads the settings, Marketing still being shown proves the choice
            // was saved and not only held in memory.
            f.Restart();
            f.PressRibbonButton();
            Assert.Equal("Marketing", f.Find<ComboBox>("workspaceListBox").Text);
        }

        [Fact]
        public void Refresh_FetchesTheListAgain()
        {
            f.OpenList();
            // Renames the second publication in the server's account data and restores it in
            // finally, even if an assertion fails.
            var pub = f.Account.workspaces[0].pubs[1];
            string title = pub.title;
            pub.title = "Renamed";
            try
            {
                f.Find<Button>("refreshButton").PerformClick();
                Assert.Contains("Renamed", f.Items("pubListBox"));
            }
            finally { pub.title = title; }
        }

        [Fact]
        public void AddPublication_AppendsTheSelectedPublicationOnly()
        {
            f.OpenList();
            Mail.HTMLBody = "<p>Hello</p>";
            // With nothing selected, the button must leave the body unchanged.
            f.Find<Button>("addPublicationButton").PerformClick();
            Assert.Equal("<p>Hello</p>", Mail.HTMLBody);

            f.Find<ListBox>("pubListBox").SelectedIndex = 0;
            f.Find<Button>("addPublicationButton").PerformClick();
            // The first list item is expected to be publication 1001, appended after the existing
            // body, and its text must also reach the compose window.
            Assert.Equal("<p>Hello</p>" + Globals.ThisAddIn.GetPublication(1001), Mail.HTMLBody);
            Assert.Contains(f.Account.workspaces[0].pubs[0].body, f.Host.Window.Body.Text);
        }
    
        [Fact]
        public void AnalyticsCheckBox_KeepsItsStateAcrossRestart()
        {
            f.OpenList();
            // Flips whatever the current state is, so the test works from either starting value.
            bool wanted = !f.Find<CheckBox>("uniqueTrackingCheck").Checked;
            f.Find<CheckBox>("uniqueTrackingCheck").Checked = wanted;
            f.Restart();
            f.PressRibbonButton();
            Assert.Equal(wanted, f.Find<CheckBox>("uniqueTrackingCheck").Checked);
        }

        [Fact]
        public void SignOut_ClearsTheKeyAndShowsSignIn()
        {
            f.OpenList();
            // A LinkLabel has no public click method, so OnLinkClicked is invoked with a null
            // link.
            Raise(f.Find<LinkLabel>("SignOutLink"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
            Assert.Equal("", Properties.Settings.Default.apiKey);
            Assert.Equal("Sign In", f.Pane.Title);
        }

        /// <summary>Writes a mail in the compose window with a publication between the user's own text, and sends it.</summary>
        MailItem[] Send(bool analytics, string to, string cc = "", string bcc = "")
        {
            f.OpenList();
            // Set after OpenList; it selects between one plain send and one tracked copy per
            // recipient.
            Properties.Settings.Default.uniqueTracking = analytics;
            var window = f.Host.Window;
            window.To.Text = to;
            window.CC.Text = cc;
            window.BCC.Text = bcc;
            window.Body.Text = "<p>Hello</p>";
            f.Find<ListBox>("pubListBox").SelectedIndex = 0;
            f.Find<Button>("addPublicationButton").PerformClick();
            // The publication now sits between the user's opening and closing paragraphs.
            window.Body.Text += "<p>Bye</p>";
            var pub = f.Account.workspaces[0].pubs[0];
            string body = pub.body;
            // Changing the body on the server after insertion shows whether sending fetches the
            // publication again; finally restores it even if the send throws.
            pub.body = "<p>Changed since it was added.</p>";
            // Counting sent items beforehand lets only the mails from this send be returned.
            int before = f.Host.Application.SentItems.Count;
            try { window.Ribbon.Items["Send"].PerformClick(); }
            finally { pub.body = body; }
            return f.Host.Application.SentItems.Skip(before).ToArray();
        }

        [Fact]
        public void Send_RefreshesThePublicationAndSharesOneStyle()
        {
            // Two recipients without analytics still give exactly one sent mail.
            MailItem mail = Assert.Single(Send(false, "ann@example.com; bob@example.com"));
            Assert.StartsWith("<p>Hello</p><table", mail.HTMLBody);
            Assert.EndsWith("</table><p>Bye</p>", mail.HTMLBody);
            Assert.Contains("<p>Changed since it was added.</p>", mail.HTMLBody);
            // Distinct and Single require every style block in the body to be identical, and that
            // block must start with the .body rule.
            var styles = Regex.Matches(mail.HTMLBody, "<style.+?</style>", RegexOptions.Singleline).Cast<Match>();
            Assert.StartsWith("<style>.body { background-color: #F9F9F9 }", Assert.Single(styles.Select(m => m.Value).Distinct()));
        }

        [Fact]
        public void SendWithAnalytics_SendsOneTrackedCopyPerDistinctAddress()
        {
            // Kept so the test can check that the composed mail itself was not sent.
            MailItem original = Mail;
            MailItem[] sent = Send(true, "ann@example.com; zed@example.com", "zed@example.com", "team; dan@example.com");
            Assert.DoesNotContain(original, sent);
            // One copy per address in To, CC, BCC order: the repeated zed appears once, and the
            // name team is expected to resolve to bob and cat.
            Assert.Equal(new[] { "ann@example.com", "zed@example.com", "bob@example.com", "cat@example.com", "dan@example.com" },
                sent.Select(m => m.To));
            using (var sha = SHA256.Create())
                foreach (MailItem copy in sent)
                {
                    // The tracking code is the first seven uppercase hex characters of SHA-256
                    // over the fixed prefix followed by the copy's address; both link forms must
                    // carry it.
                    string hash = string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes("feefifofum" + copy.To)).Select(b => b.ToString("X2"))).Substring(0, 7);
                    Assert.Contains(".it/uo/" + hash + "/", copy.HTMLBody);
                    Assert.Contains(".it/c/" + hash + "/", copy.HTMLBody);
                    Assert.Contains("<p>Changed since it was added.</p>", copy.HTMLBody);
                }
        }
    }
}
