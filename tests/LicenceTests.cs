/*
 * Covers the trial and registration rules. The first start records today's date as the trial start
 * in both the settings file and the current user's registry, and a start TRIAL_DAYS back ends the
 * program after the expiration dialog. Wrong registration input is reported and never stored. Each
 * test begins with App.Fresh from the constructor, and the first test relies on that to see a
 * first run; TrialStartInFile reads the date straight from the settings XML.
 */
using System;
using System.IO;
using System.Xml;
using Microsoft.Win32;
using Xunit;
using MemMoni.Properties;
using MainForm = global::MemMoni.MemMoni;

namespace MemMoni.Tests
{
    public class LicenceTests
    {
        public LicenceTests() => App.Fresh();

        static string TrialStartInFile()
        {
            var doc = new XmlDocument();
            doc.Load(MainForm.AppConfig.Filename);
            // Reads the trial_start element under the MemMoni_Config root; SelectSingleNode gives
            // null when the element is missing, so a missing element fails the test with an
            // exception rather than an assertion.
            return doc.SelectSingleNode("MemMoni_Config/trial_start").InnerText;
        }

        [Fact]
        public void FirstRunStartsTheTrialAndTheSecondRunGoesOn()
        {
            var form = App.Start();
            Assert.True(form.Visible);
            // Dates are compared as yyyy-MM-dd text, the form the test expects both the file and
            // the registry to hold.
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            Assert.Equal(today, TrialStartInFile());
            using (var key = Registry.CurrentUser.OpenSubKey(@"Software\MemMoni"))
                Assert.Equal(today, key.GetValue("trial_start"));
            App.Exit(form);

            form = App.Start();
            Assert.True(form.Visible && !form.IsDisposed);
            Assert.Equal(today, TrialStartInFile());
            App.Exit(form);
        }

        [Fact]
        public void AnEndedTrialEndsTheProgramAfterTheExpirationDialog()
        {
            App.Start().Close();
            // Today minus TRIAL_DAYS: with, say, TRIAL_DAYS 30 the start becomes 30 days ago, and
            // the test expects that age to count as ended.
            string old = DateTime.Today.AddDays(-AppSettingFile.TRIAL_DAYS).ToString("yyyy-MM-dd");
            // Replace swaps every occurrence of the stored date in the raw file text, so the file
            // is changed without going through the program's own settings code.
            File.WriteAllText(MainForm.AppConfig.Filename, File.ReadAllText(MainForm.AppConfig.Filename).Replace(TrialStartInFile(), old));
            // The registry copy is removed (false: no error if it is absent), so the expired date
            // in the file is the only record the next start can find.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\MemMoni", false);
            var form = App.Start();
            Assert.True(form.IsDisposed);

            // A new settings file starts no new trial: the earlier start in the registry stands.
            File.Delete(MainForm.AppConfig.Filename);
            // The registry key was deleted before the previous start, so this second end shows
            // that start stored the expired date there again.
            form = App.Start();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void RegistrationReportsEachMistakeAndKeepsNothing()
        {
            var form = App.Start();
            Ui.Answer(
                Ui.Press<UserRegistDialog>("okButton", d => { Ui.Set(d, "editUserName", ""); Ui.Set(d, "editLicenseKey", "KEY"); }),
                Ui.Message("OK"),
                Ui.Press<UserRegistDialog>("okButton", d => { Ui.Set(d, "editUserName", "user"); Ui.Set(d, "editLicenseKey", ""); }),
                Ui.Message("OK"),
                Ui.Press<UserRegistDialog>("okButton", d => Ui.Set(d, "editLicenseKey", "1234-5678-9ABC")),
                Ui.Message("OK"),
                Ui.Press<UserRegistDialog>("cancelButton"));
            Ui.Click(form, "menuUserRegist");
            // Each OK closed one message, and the messages must come in this order, one per wrong
            // attempt, before cancelButton ends the dialog.
            Assert.Equal(new[] { Resources.IDS_LICENCE_ERR1, Resources.IDS_LICENCE_ERR2, Resources.IDS_LICENCE_ERR3 }, Ui.Messages);
            Assert.True(Ui.Get<System.Windows.Forms.ToolStripMenuItem>(form, "menuUserRegist").Enabled);
            Assert.DoesNotContain("1234-5678-9ABC", File.ReadAllText(MainForm.AppConfig.Filename));
            Assert.False(MainForm.AppConfig.IsLicence());
            App.Exit(form);
        }
    }
}
