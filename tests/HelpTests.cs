/*
 * Checks, through the running main form, that a language picked in the language dialog is stored
 * and takes effect at the next start, and that the About dialog shows the program name and the
 * assembly version. xUnit makes a new instance for each test, so the constructor's App.Trial call
 * runs before every test. Forms are opened with App.Start and closed with App.Exit, and the
 * dialogs are driven by handlers handed to Ui.Click.
 */
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using MainForm = global::MemMoni.MemMoni;

namespace MemMoni.Tests
{
    public class HelpTests
    {
        public HelpTests() => App.Trial();

        /// <summary>
        /// Opens the language dialog from menuLanguage, picks the list entry by index in the
        /// handler, then presses okButton; the test below expects 0 to give English and 1 to give
        /// Japanese.
        /// </summary>
        static void Choose(MainForm form, int language) =>
            Ui.Click(form, "menuLanguage", Ui.Press<LanguageDialog>("okButton", d => Ui.Get<ComboBox>(d, "selLanguage").SelectedIndex = language));

        [Fact]
        public void TheChosenLanguageShowsAtTheNextStart()
        {
            // The cultures are saved here and put back in finally, so any culture the started
            // program sets on this thread does not carry into later tests, even when an assertion
            // fails.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture, ui = Thread.CurrentThread.CurrentUICulture;
            try
            {
                var form = App.Start();
                Choose(form, 0);
                // The choice is checked in the stored settings only after App.Exit, and its texts
                // only after a new App.Start.
                App.Exit(form);
                Assert.Equal("en-US", MainForm.AppConfig.GetLanguage());
                form = App.Start();
                Assert.Equal("&File", Ui.Get<ToolStripMenuItem>(form, "fileToolStripMenuItem").Text);
                Assert.Equal("Memory dump", Ui.Get<GroupBox>(form, "groupBox3").Text);
                Assert.Equal("Value", Ui.Get<ListView>(form, "listMonitor").Columns[1].Text);
                Choose(form, 1);
                App.Exit(form);
                form = App.Start();
                Assert.Equal("ファイル(&F)", Ui.Get<ToolStripMenuItem>(form, "fileToolStripMenuItem").Text);
                Assert.Equal("値", Ui.Get<ListView>(form, "listMonitor").Columns[1].Text);
                App.Exit(form);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = ui;
            }
        }

        [Fact]
        public void AboutShowsTheNameAndVersion()
        {
            var form = App.Start();
            string name = null, version = null;
            Ui.Click(form, "menuAboutApp", Ui.Press<AboutDialog>("okButton", d =>
            {
                name = Ui.Get<Label>(d, "labelName").Text;
                version = Ui.Get<Label>(d, "labelVersion").Text;
            }));
            Assert.Equal("MemMoni", name);
            // The expected text is built from the assembly's own version, so the check follows any
            // change of the version number.
            Assert.Equal("Version " + typeof(MainForm).Assembly.GetName().Version, version);
            App.Exit(form);
        }
    }
}
