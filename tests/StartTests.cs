/*
 * Starts the main window through Ui.Start and checks its first state, then shows that hiding the
 * tool bar and status bar carries over into a second window by way of the saved settings.
 */
using System.Windows.Forms;
using ProactionDB;
using Xunit;

namespace ProActionDBE.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartOpensTheMainWindowWithItsParts()
        {
            using (MainForm form = Ui.Start())
            {
                Assert.Equal("ProAction DBE", form.Text);
                Assert.NotNull(form.Icon);
                Assert.NotNull(Ui.Field<ToolStripItem>(form, "openToolStripButton").Image);
                Assert.True(Ui.Field<ListView>(form, "tablesListView").Visible);
                // Ui.Start is given no file here, and the table edit button is expected to start
                // disabled.
                Assert.False(Ui.Field<Button>(form, "tableEditButton").Enabled);
            }
        }

        [Fact]
        public void ToolBarAndStatusBarChoicesAreRememberedAtTheNextStart()
        {
            using (MainForm form = Ui.Start())
            {
                Ui.Click(form, "viewToolbarToolStripMenuItem");
                Ui.Click(form, "viewStatusbarToolStripMenuItem");
                Assert.False(Ui.Field<ToolStrip>(form, "mainToolStrip").Visible);
                Assert.False(Ui.Field<StatusStrip>(form, "mainStatusStrip").Visible);
            }
            // The new window reads the choices the first one saved, and the status bar is checked
            // through its menu item's tick.
            using (MainForm form = Ui.Start())
            {
                Assert.False(Ui.Field<ToolStrip>(form, "mainToolStrip").Visible);
                Assert.False(Ui.Field<ToolStripMenuItem>(form, "viewStatusbarToolStripMenuItem").Checked);
                Ui.Click(form, "viewToolbarToolStripMenuItem");
                Ui.Click(form, "viewStatusbarToolStripMenuItem");
                Assert.True(Ui.Field<ToolStrip>(form, "mainToolStrip").Visible);
                Assert.True(Ui.Field<StatusStrip>(form, "mainStatusStrip").Visible);
            }
            Assert.True(SettingsTools.LoadFromFile().Toolbar && SettingsTools.LoadFromFile().Statusbar);
        }
    }
}
