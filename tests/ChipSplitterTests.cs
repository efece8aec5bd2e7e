/*
 * Drives the chip splitter form through its public controls and, via FormDriver, its private
 * fields and handlers, then checks the chip counts and dollar labels it recalculates. Each test
 * runs in a fresh empty temp directory, so the form opens with its built-in bank unless the test
 * writes a default.dat there first. Row 0 of the grids is the bank, rows 1 to 10 are the player
 * slots of playerHere[1..10], and columns 0 to 5 are the chip colours. In the standard bank those
 * colours are worth 1, 5, 10, 25, 50 and 100.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace PokerTools.Tests
{
    [TestFixture]
    public class ChipSplitterTests
    {
        private string startDirectory;
        private string directory;
        private string fileName;
        private frmSplit split;

        [SetUp]
        public void InEmptyDirectory()
        {
            startDirectory = Environment.CurrentDirectory;
            directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(directory);
            Environment.CurrentDirectory = directory;
        }

        [TearDown]
        public void CloseAndClean()
        {
            if (split != null)
                split.Close();
            Environment.CurrentDirectory = startDirectory;
            Directory.Delete(directory, true);
        }

        /// <summary>
        /// Replaces split with a new, shown form; a test that opens twice closes the first one
        /// itself.
        /// </summary>
        private void Open()
        {
            split = new frmSplit();
            split.Show();
        }

        // as a click does: under Mono, setting Checked does not raise CheckStateChanged
        private void CheckPlayers(int count)
        {
            for (int i = 1; i <= count; i++)
            {
                split.playerHere[i].CheckState = CheckState.Checked;
            }
        }

        /// <summary>
        /// Builds the sender and event arguments toolBar1_ButtonClick takes, reading the named
        /// private ToolBarButton field; the sender is null.
        /// </summary>
        private object[] Tool(string button)
        {
            return new object[] { null, new ToolBarButtonClickEventArgs((ToolBarButton)FormDriver.Field(split, button)) };
        }

        private void ClickTool(string button)
        {
            FormDriver.Call(split, "toolBar1_ButtonClick", Tool(button));
        }

        /// <summary>
        /// Compares counts column by column with the row's numeric fields, then checks the row's
        /// dollar label.
        /// </summary>
        private void AssertRow(int row, string dollars, params int[] counts)
        {
            for (int col = 0; col < counts.Length; col++)
            {
                Assert.AreEqual(counts[col], (int)split.playerTotChips[row, col].Value, "row " + row + ", column " + col);
            }
            Assert.AreEqual(dollars, split.totDollars[row].Text, "row " + row);
        }

        [Test]
        public void OpensWithTheStandardBank()
        {
            Open();
            // 150x1 + 100x5 + 75x10 + 75x25 + 25x50 + 25x100 = 7025.
            AssertRow(0, "$7025", 150, 100, 75, 75, 25, 25);
            Assert.AreEqual("450", split.totChips[0].Text);
            Assert.AreEqual("$7025", split.totDollars[11].Text);
            Assert.AreEqual("450", split.totChips[11].Text);
            // No player holds chips yet, so all 150 column-0 chips are left.
            Assert.AreEqual("150", split.totLeft[0].Text);
        }

        [Test]
        public void OpensWithDefaultDatAndAllTenOfItsPlayers()
        {
            // The first line pairs a chip value with a count for each column; each "+" line after
            // it gives one player's six counts.
            StreamWriter file = File.CreateText(Path.Combine(directory, "default.dat"));
            file.WriteLine("1 200 5 100 10 100 25 50 50 20 100 10 ");
            for (int i = 0; i < 10; i++)
            {
                file.WriteLine("+ 0 0 0 0 0 0 ");
            }
            file.Close();
            Open();
            // 200x1 + 100x5 + 100x10 + 50x25 + 20x50 + 10x100 = 4950.
            AssertRow(0, "$4950", 200, 100, 100, 50, 20, 10);
            for (int i = 1; i <= 10; i++)
            {
                Assert.IsTrue(split.playerHere[i].Checked, "player " + i);
            }
            // the loaded players share the bank out evenly
            AssertRow(10, "$495", 20, 10, 10, 5, 2, 1);
        }

        [Test]
        public void PlayersCountInAndEditsRecalculate()
        {
            Open();
            CheckPlayers(4);
            // 450 chips over 4 checked players is 112.5, shown as 112.
            Assert.AreEqual("112", ((Label)FormDriver.Field(split, "lblEvenChips")).Text);
            ClickTool("tbQuickSplit");
            split.playerHere[2].CheckState = CheckState.Unchecked;
            AssertRow(2, "$0", 0, 0, 0, 0, 0, 0);
            // With player 2 out, 150 - 3x37 = 39 column-0 chips are left.
            Assert.AreEqual("39", split.totLeft[0].Text);
            // 7025 / 3 is 2341.67, shown as $2341, so the even share counts only the three checked
            // players.
            Assert.AreEqual("$2341", ((Label)FormDriver.Field(split, "lblEvenMoney")).Text);

            split.playerTotChips[1, 0].Value++;
            // One more chip for player 1 leaves 38.
            Assert.AreEqual("38", split.totLeft[0].Text);
            split.valChips[0].SelectedIndex = split.valChips[0].Items.IndexOf("2");
            // Column 0 is now worth 2 a chip: the bank is 7025 + 150 = 7175, and player 1, with 38
            // of those chips, has 1692 - 37 + 76 = 1731.
            Assert.AreEqual("$7175", split.totDollars[0].Text);
            Assert.AreEqual("$1731", split.totDollars[1].Text);
        }

        [Test]
        public void QuickSplitSharesEachColourEvenly()
        {
            Open();
            CheckPlayers(4);
            ClickTool("tbQuickSplit");
            for (int i = 1; i <= 4; i++)
            {
                // Each column is divided by 4 and truncated (150 to 37, 100 to 25, 75 to 18, 25 to
                // 6), worth 37 + 125 + 180 + 450 + 300 + 600 = 1692.
                AssertRow(i, "$1692", 37, 25, 18, 18, 6, 6);
            }
            AssertRow(5, "$0", 0, 0, 0, 0, 0, 0);
            // 150 - 4x37 = 2 column-0 chips are left.
            Assert.AreEqual("2", split.totLeft[0].Text);
        }

        [Test]
        public void EvenSplitBringsEachPlayerToTheEvenShare()
        {
            Open();
            CheckPlayers(4);
            ClickTool("tbQuickSplit");
            ClickTool("tbEvenSplit");
            // 7025 / 4 is 1756.25, shown as $1756, and each player is then brought to exactly that
            // figure.
            Assert.AreEqual("$1756", ((Label)FormDriver.Field(split, "lblEvenMoney")).Text);
            for (int i = 1; i <= 4; i++)
            {
                Assert.AreEqual("$1756", split.totDollars[i].Text, "player " + i);
            }

            // with slot 1 out and slot 5 in, slot 1 gets nothing and player 5 is balanced too
            split.playerHere[1].CheckState = CheckState.Unchecked;
            split.playerHere[5].CheckState = CheckState.Checked;
            ClickTool("tbEvenSplit");
            AssertRow(1, "$0", 0, 0, 0, 0, 0, 0);
            for (int i = 2; i <= 5; i++)
            {
                Assert.AreEqual("$1756", split.totDollars[i].Text, "player " + i);
            }
        }

        /// <summary>
        /// Holds the dialog FormDriver last passed to Remember, so a test can check its title after
        /// WithDialog returns.
        /// </summary>
        private Form message;

        private void Remember(Form dialog)
        {
            message = dialog;
        }

        /// <summary>
        /// Runs inside the buy-in dialog while the tool handler waits for it to close.
        /// </summary>
        private void BuyFiftyChipsForPlayerFive(Form dialog)
        {
            // an amount that is no number is refused with a message, not a crash
            ((TextBox)FormDriver.Field(dialog, "tTotalDollars")).Text = "abc";
            // A nested WithDialog catches the message box that btnCalc_Click shows, and its title
            // is checked next.
            FormDriver.WithDialog(dialog, "btnCalc_Click", new object[] { null, EventArgs.Empty }, new FormDriver.DialogCheck(Remember));
            Assert.AreEqual("Buyin", message.Text);
            ((NumericUpDown)FormDriver.Field(dialog, "nPlayerNumber")).Value = 5;
            ((TextBox)FormDriver.Field(dialog, "tTotalDollars")).Text = "500";
            ((NumericUpDown)FormDriver.Field(dialog, "nTotalChips")).Value = 50;
            FormDriver.Call(dialog, "btnCalc_Click", null, EventArgs.Empty);
            ListView grid = (ListView)FormDriver.Field(dialog, "chipGrid");
            // Every listed set must come to fifty chips worth exactly $500 at the column values
            // below.
            Assert.Greater(grid.Items.Count, 0);
            int[] values = { 1, 5, 10, 25, 50, 100 };
            foreach (ListViewItem set in grid.Items)
            {
                int chips = 0;
                int dollars = 0;
                for (int col = 0; col < 6; col++)
                {
                    chips += int.Parse(set.SubItems[col].Text);
                    dollars += int.Parse(set.SubItems[col].Text) * values[col];
                }
                Assert.AreEqual(50, chips);
                Assert.AreEqual(500, dollars);
            }
            grid.Items[0].Focused = true;
            FormDriver.Call(dialog, "btnApply_Click", null, EventArgs.Empty);
            // The dialog closes itself here; FormDriver closes it only if it is still visible.
            FormDriver.Call(dialog, "btnClose_Click", null, EventArgs.Empty);
        }

        [Test]
        public void BuyInAddsAChosenSetToThePlayer()
        {
            Open();
            // The tool click opens the buy-in dialog, which BuyFiftyChipsForPlayerFive fills in
            // and applies.
            FormDriver.WithDialog(split, "toolBar1_ButtonClick", Tool("tbBuyIn"), new FormDriver.DialogCheck(BuyFiftyChipsForPlayerFive));
            Assert.IsTrue(split.playerHere[5].Checked);
            Assert.AreEqual("$500", split.totDollars[5].Text);
            Assert.AreEqual("50", split.totChips[5].Text);
            // Equals the bank's 7025 less the 500 bought.
            Assert.AreEqual("$6525", split.totDollars[11].Text);
        }

        /// <summary>
        /// Serves both the save and the open file dialog: it types fileName into the focused
        /// control and presses the accept button.
        /// </summary>
        private void ChooseFile(Form dialog)
        {
            dialog.ActiveControl.Text = fileName;
            ((Button)dialog.AcceptButton).PerformClick();
        }

        [Test]
        public void SaveThenOpenRestoresTheTable()
        {
            // Must be set before the dialog opens, because ChooseFile reads it.
            fileName = Path.Combine(directory, "table.dat");
            Open();
            split.playerHere[10].CheckState = CheckState.Checked;
            // 3 chips in column 5, worth 100 each, give the $300 checked after reopening.
            split.playerTotChips[10, 5].Value = 3;
            FormDriver.WithDialog(split, "toolBar1_ButtonClick", Tool("tbSave"), new FormDriver.DialogCheck(ChooseFile));
            // Closed before the second Open overwrites split.
            split.Close();

            Open();
            FormDriver.WithDialog(split, "toolBar1_ButtonClick", Tool("tbOpen"), new FormDriver.DialogCheck(ChooseFile));
            Assert.IsTrue(split.playerHere[10].Checked);
            Assert.IsFalse(split.playerHere[1].Checked);
            AssertRow(10, "$300", 0, 0, 0, 0, 0, 3);
        }

        [Test]
        public void OpenOfAShortFileSaysSoAndEditsStillRecalculate()
        {
            fileName = Path.Combine(directory, "short.dat");
            // The player line carries only two counts.
            File.WriteAllText(fileName, "1 200 5 100 10 100 25 50 50 20 100 10 \n+ 5 5 \n");
            Open();
            // Calls LoadFromFile directly with the path, skipping the open dialog; Remember
            // catches the message box it shows.
            FormDriver.WithDialog(split, "LoadFromFile", new object[] { fileName }, new FormDriver.DialogCheck(Remember));
            Assert.AreEqual("Open", message.Text);
            split.playerTotChips[1, 0].Value = 6;
            AssertRow(0, "$4950", 200, 100, 100, 50, 20, 10);
            // The bank line still loads in full, and player 1 has 6x1 + 5x5 = 31.
            AssertRow(1, "$31", 6, 5, 0, 0, 0, 0);
        }

        [Test, Category("Compact")]
        public void CompactScrollBarsReachTheLastColumnAndRow()
        {
            Open();
            HScrollBar across = (HScrollBar)FormDriver.Field(split, "hScrollBar1");
            VScrollBar down = (VScrollBar)FormDriver.Field(split, "vScrollBar1");
            Panel left = (Panel)FormDriver.Field(split, "pnlLeft");
            Assert.IsTrue(across.Visible && down.Visible);
            // Maximum - LargeChange + 1 is the highest Value a user can scroll to, so both bars
            // sit at their far end.
            across.Value = across.Maximum - across.LargeChange + 1;
            down.Value = down.Maximum - down.LargeChange + 1;

            // the chip columns show from x 24 to the vertical bar, the rows from y 80 to the Left row
            Rectangle view = new Rectangle(24, 80, down.Left - 24, left.Top - 80);
            Control last = split.playerTotChips[10, 5];
            // The last cell in client coordinates is its parent's offset plus its own, taken at a
            // fixed 64 by 25 size.
            Rectangle cell = new Rectangle(last.Parent.Left + last.Left, last.Parent.Top + last.Top, 64, 25);
            Assert.IsTrue(view.Contains(cell), cell + " out of " + view);
            // The vertical bar must also fit inside the client width.
            Assert.LessOrEqual(down.Right, split.ClientSize.Width);
        }
    }
}
