/*
 * Launcher window with three buttons. Each click handler creates a tool dialog, blocks on
 * ShowDialog until the dialog closes, then disposes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PokerTools {

public class PokerTools : Form {
 private System.Windows.Forms.Button btnHandRanks;
 private System.Windows.Forms.Button btnVideoPoker;
 private System.Windows.Forms.Button btnChipSplitter;

 public PokerTools() {
   InitializeComponent();
 }

 private static void Main() {
   Application.Run(new PokerTools());
 }

 protected override void Dispose( bool disposing ) {
   base.Dispose( disposing );
 }

 private void InitializeComponent() {
   this.btnHandRanks = new System.Windows.Forms.Button();
   this.btnChipSplitter = new System.Windows.Forms.Button();
   this.btnVideoPoker = new System.Windows.Forms.Button();

   btnHandRanks.Font = new Font("Tahoma", 9, FontStyle.Bold);
   btnHandRanks.Location = new Point(32, 16);
   btnHandRanks.Size = new Size(168, 72);
   btnHandRanks.Text = "Hand Rankings";
   btnHandRanks.Click += new System.EventHandler(this.btnHandRanks_Click);

   btnChipSplitter.Font = new Font("Tahoma", 9, FontStyle.Bold);
   btnChipSplitter.Location = new Point(32, 96);
   btnChipSplitter.Size = new Size(168, 72);
   btnChipSplitter.Text = "Chip Splitter";
   btnChipSplitter.Click += new System.EventHandler(this.btnChipSplitter_Click);

   btnVideoPoker.Font = new Font("Tahoma", 9, FontStyle.Bold);
   btnVideoPoker.Location = new Point(32, 176);
   btnVideoPoker.Size = new Size(168, 72);
   btnVideoPoker.Text = "Video Poker";
   btnVideoPoker.Click += new System.EventHandler(this.btnVideoPoker_Click);

   ClientSize = new Size(234, 294);
   Controls.AddRange(new Control[] {
     btnVideoPoker,
     btnChipSplitter,
     btnHandRanks
   });

   Text = "PokerTools";
 }

private void btnHandRanks_Click(object sender, System.EventArgs e) {
    HandRanks dlg = new HandRanks();
    dlg.ShowDialog();
    dlg.Dispose();
}

private void btnChipSplitter_Click(object sender, System.EventArgs e) {
   frmSplit dlg = new frmSplit();
   dlg.ShowDialog();
   dlg.Dispose();
}

/// <summary>
/// Dealing before ShowDialog makes the table open in its Draw phase, with the $5 stake already
/// taken.
/// </summary>
private void btnVideoPoker_Click(object sender, System.EventArgs e) {
    VideoPokerTable table = new VideoPokerTable();
    table.DealCards();
    table.ShowDialog();
    table.Dispose();
  }
 }
}
