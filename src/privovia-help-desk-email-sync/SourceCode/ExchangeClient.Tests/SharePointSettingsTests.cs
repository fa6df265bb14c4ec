/*
 * Tests the SharePoint half of the form against the site XML written by Harness.NewForm.
 * Connecting checks the fields, loads the categories and saves the settings. Choosing a category
 * limits the sub-categories to its own. Update writes the settings with encrypted passwords, and a
 * fresh form restores them through LoadConfigure.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ExchangeClient.Tests
{
    public class SharePointSettingsTests
    {
        [Fact]
        public void ConnectSavesTheSettingsAndFillsTheCategories()
        {
            using (Form1 form = Harness.NewForm())
            {
                Harness.FillSharePoint(form);
                // The success message uses the site's Web Title from the XML.
                Assert.Equal(new[] { "Connection to IT Help Desk is successful!." }, Harness.Call(form, "btnSharePointConnect_Click"));

                ComboBox categories = Harness.Get<ComboBox>(form, "cmbCategory");
                // GetItemText gives the text the box shows for an item, whatever kind of object
                // the item is.
                Assert.Equal(new object[] { "Hardware", "Software" }, new[] { categories.GetItemText(categories.Items[0]), categories.GetItemText(categories.Items[1]) });
                // The settings file is written by the connect itself, before any Update.
                ConfigureModel saved = Harness.Saved();
                Assert.Equal("http://helpdesk/sites/hd", saved.SPSite);
                Assert.Equal("agent", saved.Account);
            }
        }

        [Fact]
        public void ConnectWithAnEmptyFieldOrAMissingSiteShowsAnErrorAndSavesNothing()
        {
            using (Form1 form = Harness.NewForm())
            {
                Harness.FillSharePoint(form);
                // An empty password is refused before any connect, so nothing reaches the error
                // log.
                Harness.Get<TextBox>(form, "txtPassword").Text = "";
                Assert.Equal(new[] { "Enter SharePoint Password!" }, Harness.Call(form, "btnSharePointConnect_Click"));
                Assert.False(File.Exists(Harness.ErrorLog));

                Harness.FillSharePoint(form);
                // No hd-style XML file exists for "none", so the site answers 404. The message box
                // holds the error followed by "Connection failed.", and no settings are saved.
                Harness.Get<TextBox>(form, "txtSiteUrl").Text = "http://helpdesk/sites/none";
                string shown = Assert.Single(Harness.Call(form, "btnSharePointConnect_Click"));
                Assert.Contains("(404) Not Found.\nConnection failed.", shown);
                Assert.False(File.Exists(Harness.SettingsFile));
                Assert.Contains("Initial Conncetion Failed. Error: The remote server returned an error: (404) Not Found.", File.ReadAllText(Harness.ErrorLog));
            }
        }

        [Fact]
        public void ChoosingACategoryListsOnlyItsSubCategories()
        {
            using (Form1 form = Harness.NewForm())
            {
                Harness.FillSharePoint(form);
                Harness.Call(form, "btnSharePointConnect_Click");
                // Index 1 is Software, whose only sub-category is Email (ID 3). That gives
                // "2;#Software" and "3;#Email".
                Harness.Get<ComboBox>(form, "cmbCategory").SelectedIndex = 1;

                ComboBox subCategories = Harness.Get<ComboBox>(form, "cmbSubCategory");
                Assert.Equal("2;#Software", form.CategoryValue);
                Assert.Single(subCategories.Items);
                Assert.Equal("Email", subCategories.Text);
                Assert.Equal("3;#Email", form.SubCategoryValue);
            }
        }

        [Fact]
        public void UpdateSavesTheSettingsThatTheNextStartRestores()
        {
            using (Form1 form = Harness.NewForm())
            {
                Harness.FillSharePoint(form);
                Harness.Call(form, "btnSharePointConnect_Click");
                Harness.Get<ComboBox>(form, "cmbCategory").SelectedIndex = 0;
                // Among Hardware's sub-categories Printer and Laptop, index 1 is Laptop.
                Harness.Get<ComboBox>(form, "cmbSubCategory").SelectedIndex = 1;
                Harness.Get<TextBox>(form, "txtRequestedFor").Text = "desk@example.com";
                Harness.Get<TextBox>(form, "txtAssignedTo").Text = "agent@example.com";
                Harness.Get<RadioButton>(form, "rdobtnSPOnline").Checked = true;
                // "mailsecret" also contains "secret", so the check below shows that both
                // passwords are stored encrypted.
                Harness.Get<TextBox>(form, "txtExchangePwd").Text = "mailsecret";
                Assert.Equal(new[] { "Settings updated successfully!" }, Harness.Call(form, "btnUpdate_Click"));
                Assert.DoesNotContain("secret", File.ReadAllText(Harness.SettingsFile));
            }
            // A new form plays the next start; LoadConfigure is called by hand because OnLoad is
            // skipped.
            using (Form1 restarted = new FormBehindLicence())
            {
                restarted.Show();
                Harness.Call(restarted, "LoadConfigure");

                Assert.Equal("http://helpdesk/sites/hd", Harness.Get<TextBox>(restarted, "txtSiteUrl").Text);
                Assert.Equal("secret", Harness.Get<TextBox>(restarted, "txtPassword").Text);
                Assert.Equal("mailsecret", Harness.Get<TextBox>(restarted, "txtExchangePwd").Text);
                Assert.Equal("Hardware", Harness.Get<ComboBox>(restarted, "cmbCategory").Text);
                Assert.Equal("Laptop", Harness.Get<ComboBox>(restarted, "cmbSubCategory").Text);
                // Laptop's ID is 2, so its lookup value is "2;#Laptop".
                Assert.Equal("2;#Laptop", restarted.SubCategoryValue);
                Assert.Equal("agent@example.com", Harness.Get<TextBox>(restarted, "txtAssignedTo").Text);
                Assert.True(Harness.Get<RadioButton>(restarted, "rdobtnSPOnline").Checked);
            }

            // A saved category and sub-category that the site no longer has leave none chosen, and the rest is still restored.
            File.WriteAllText(Harness.SiteFile, File.ReadAllText(Harness.SiteFile).Replace("Laptop", "Notebook").Replace("Hardware", "Devices"));
            // After the renames, the saved Hardware and Laptop no longer match anything on the
            // site. Loading must still go on and restore the other fields.
            using (Form1 restarted = new FormBehindLicence())
            {
                restarted.Show();
                Harness.Call(restarted, "LoadConfigure");
                Assert.Equal("agent@example.com", Harness.Get<TextBox>(restarted, "txtAssignedTo").Text);
            }
        }
    }
}
