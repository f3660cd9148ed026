using System.Windows.Forms;
using NUnit.Framework;

    /// <summary>
    ///  Drives the window through its own controls
    /// </summary>
    [TestFixture]
    public class WinOBROVELTest
    {
        [Test]
        public void SolveBoardEightTest()
        {
            WinOBROVEL.MainForm form = new WinOBROVEL.MainForm();
            form.Show();
            ((ComboBox)form.Controls["board"]).SelectedIndex = 7;
            ((Button)form.Controls["solve"]).PerformClick();
            string[] lines = ((TextBox)form.Controls["output"]).Lines;
            form.Close();

            //each board is a caption, eleven drawn lines and a blank line; the text ends with a newline
            Assert.AreEqual(41 * 13 + 1, lines.Length);
            Assert.AreEqual(new string[] {
                "1 : Move (0,2) Down",
                "+---+---+---+---+",
                "| S | G   G | S |",
                "+---+       +---+",
                "| S | G   G | S |",
                "+---+---+---+---+",
                "|(V)| V | H   H |",
                "+   +   +---+---+",
                "|(V)| V | H   H |",
                "+---+---+---+---+",
                "|   | H   H |   |",
                "+---+---+---+---+",
                "" }, new System.ArraySegment<string>(lines, 0, 13));
            Assert.AreEqual("Got the Answer!", lines[40 * 13]);
        }
    }
