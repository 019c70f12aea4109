using System.Windows.Forms;
using Xunit;


namespace LEDTest.Tests
{
    public class FormTests
    {
        static Button Find(Form form, string name)
        {
            return (Button)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void StartShowsTheMainWindowReadyToConnect()
        {
            using (frmMain form = new frmMain())
            {
                form.Show();
                Application.DoEvents();

                Assert.Equal("Lux/FC Light Meter Rev 01", form.Text);
                Assert.True(Find(form, "cmdConnect").Enabled);
                foreach (string name in new[] { "cmdDownload", "cmdErase", "cmdUpdateTime", "cmdSave", "cmdPrint" })
                    Assert.False(Find(form, name).Enabled, name);
            }
        }
    }
}
