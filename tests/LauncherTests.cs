/*
 * Builds the launcher form, checks its title and its three controls, then calls each button's
 * click handler through FormDriver.WithDialog and checks the type of form that comes up.
 */
using System;
using System.Windows.Forms;
using NUnit.Framework;

namespace PokerTools.Tests
{
    [TestFixture]
    public class LauncherTests
    {
        private Form opened;

        private void Remember(Form dialog)
        {
            opened = dialog;
        }

        /// <summary>
        /// Clears opened first, so a handler that shows no new form returns null and fails the type
        /// check.
        /// </summary>
        private Form Click(PokerTools launcher, string handler)
        {
            opened = null;
            FormDriver.WithDialog(launcher, handler, new object[] { null, EventArgs.Empty }, new FormDriver.DialogCheck(Remember));
            return opened;
        }

        [Test]
        public void EachButtonOpensItsTool()
        {
            PokerTools launcher = new PokerTools();
            Assert.AreEqual("PokerTools", launcher.Text);
            Assert.AreEqual(3, launcher.Controls.Count);

            Assert.IsInstanceOf(typeof(HandRanks), Click(launcher, "btnHandRanks_Click"));
            Assert.IsInstanceOf(typeof(frmSplit), Click(launcher, "btnChipSplitter_Click"));
            Assert.IsInstanceOf(typeof(VideoPokerTable), Click(launcher, "btnVideoPoker_Click"));
        }
    }
}
