/*
 * Suggests chip sets for a player's buy-in and applies a chosen set to the player. Calc reads the
 * remaining count and unit value of each of six chip colours from the fSplit form, plus the amount
 * and chip total typed here. It passes them to ChipCounter.makeChipSets and lists up to 100
 * resulting sets in chipGrid. Apply adds the focused row's six counts to the selected player on
 * fSplit, recalculates that form, and reruns Calc. fSplit must be assigned before any button is
 * used, since every handler reads it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PokerTools
{
	public class Buyin : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Button btnClose;
        private Button btnApply;
        private Panel panel1;
        /// <summary>
        /// Assigned by whoever opens this form; Calc, Apply and Done all dereference it.
        /// </summary>
        public frmSplit fSplit;
        private Button btnCalc;
        private TextBox tTotalDollars;
        private NumericUpDown nTotalChips;
        private NumericUpDown nPlayerNumber;
        private Label label3;
        private Label label2;
        private Label label1;
        private ListView chipGrid;

        public Buyin()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.btnApply = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCalc = new System.Windows.Forms.Button();
            this.tTotalDollars = new System.Windows.Forms.TextBox();
            this.nTotalChips = new System.Windows.Forms.NumericUpDown();
            this.nPlayerNumber = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chipGrid = new System.Windows.Forms.ListView();
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(8, 264);
            this.btnApply.Size = new System.Drawing.Size(56, 24);
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(168, 264);
            this.btnClose.Size = new System.Drawing.Size(64, 24);
            this.btnClose.Text = "Done";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((byte)(224)), ((byte)(224)), ((byte)(224)));
            this.panel1.Controls.Add(this.btnCalc);
            this.panel1.Controls.Add(this.tTotalDollars);
            this.panel1.Controls.Add(this.nTotalChips);
            this.panel1.Controls.Add(this.nPlayerNumber);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(232, 88);
            // 
            // btnCalc
            // 
            this.btnCalc.Location = new System.Drawing.Point(168, 8);
            this.btnCalc.Size = new System.Drawing.Size(64, 24);
            this.btnCalc.Text = "Calc";
            this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
            // 
            // tTotalDollars
            // 
            this.tTotalDollars.Location = new System.Drawing.Point(92, 32);
            this.tTotalDollars.Size = new System.Drawing.Size(64, 26);
            this.tTotalDollars.Text = "10";
            // 
            // nTotalChips
            // 
            this.nTotalChips.Location = new System.Drawing.Point(92, 64);
            this.nTotalChips.Size = new System.Drawing.Size(64, 22);
            this.nTotalChips.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // nPlayerNumber
            // 
            this.nPlayerNumber.Location = new System.Drawing.Point(92, 8);
            this.nPlayerNumber.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nPlayerNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nPlayerNumber.Size = new System.Drawing.Size(64, 22);
            this.nPlayerNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(4, 64);
            this.label3.Size = new System.Drawing.Size(88, 24);
            this.label3.Text = "Total Chips:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(4, 32);
            this.label2.Size = new System.Drawing.Size(88, 24);
            this.label2.Text = "Amount $:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 8);
            this.label1.Size = new System.Drawing.Size(88, 24);
            this.label1.Text = "Player #:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chipGrid
            // 
            this.chipGrid.FullRowSelect = true;
            this.chipGrid.Location = new System.Drawing.Point(0, 96);
            this.chipGrid.Size = new System.Drawing.Size(232, 160);
            this.chipGrid.View = System.Windows.Forms.View.Details;
            // 
            // Buyin
            // 
            this.ClientSize = new System.Drawing.Size(234, 294);
            this.Controls.Add(this.chipGrid);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnApply);
            this.Text = "Buyin";
            this.Resize += new System.EventHandler(this.Buyin_Resize);
            this.Load += new System.EventHandler(this.Buyin_Load);

        }
		#endregion

        /// <summary>
        /// Clears fSplit's bNoCalc flag before closing, so the flag is left false whichever way
        /// Apply ended.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            fSplit.bNoCalc = false;
            base.Close();
        }

        /// <summary>
        /// Column order is the index order 0 to 5 shared by fSplit's arrays, the sets from
        /// ChipCounter and the subitems read in Apply.
        /// </summary>
        private void SetupColumns()
        {
            chipGrid.Columns.Add("Wht", 38, HorizontalAlignment.Left);
            chipGrid.Columns.Add("Red", 38, HorizontalAlignment.Left);
            chipGrid.Columns.Add("Blue", 38, HorizontalAlignment.Left);
            chipGrid.Columns.Add("Grn", 38, HorizontalAlignment.Left);
            chipGrid.Columns.Add("Yel", 38, HorizontalAlignment.Left);
            chipGrid.Columns.Add("Blk", 38, HorizontalAlignment.Left);
        }

        private void Buyin_Load(object sender, System.EventArgs e)
        {
            SetupColumns();
        }

        private double D(string s)
        {
            if (s.Equals(""))
                s = "0";
            if (s.StartsWith("$"))
                s = s.Substring(1);
            return Convert.ToDouble(s);
        }

        /// <summary>
        /// Same cleanup as D, but parsed as a base-10 integer, so "3.5" or "$2.00" throws
        /// FormatException.
        /// </summary>
        private int N(string s)
        {
            if (s.Equals(""))
                s = "0";
            if (s.StartsWith("$"))
                s = s.Substring(1);
            return Convert.ToInt32(s, 10);
        }

        /// <summary>
        /// Price of d chips at s each, for example P("$0.25", "4") gives 0.25 * 4 = 1.0.
        /// </summary>
        private double P(string s, string d)
        {
            if (s.Equals(""))
                s = "0";
            if (s.StartsWith("$"))
                s = s.Substring(1);
            return D(s) * N(d);
        }

        private string S(double  v)
        {
            return v.ToString();
        }

        private string S(int v)
        {
            return v.ToString();
        }

        private void btnCalc_Click(object sender, EventArgs e)
        {
            // get the chip counts and cost of each chip
            int[] counts = new int[6];
            double[] values = new double[6];

            for (int i = 0; i < 6; i++)
            {
                counts[i] = N(fSplit.totLeft[i].Text);
                values[i] = D(fSplit.valChips[i].Text);
            }

            // get the total value of chips and the total number of chips
            double totalValue;
            int totalCount;
            // Only these two reads are guarded; a bad amount or chip total shows a message and
            // leaves the grid unchanged.
            try
            {
                totalValue = D(tTotalDollars.Text);
                // Parses the control's text rather than its Value, so it goes through the same
                // empty and "$" handling as the other fields.
                totalCount = N(nTotalChips.Text);
            }
            catch (FormatException)
            {
                MessageBox.Show("The amount and the chip count must be numbers.", "Buyin");
                return;
            }

            ChipCounter cc = new ChipCounter();
            // Each entry is an int array with one count per colour, in the same order as counts.
            System.Collections.ArrayList sets = cc.makeChipSets(counts, values, totalCount, totalValue);

            System.Collections.IEnumerator e1 = sets.GetEnumerator();
            // ListView.Clear removes the columns as well as the rows, so they are added again
            // straight after.
            chipGrid.Clear();
            SetupColumns();

            string[] row = new string[6];
            int totalSets = 0;
            while (e1.MoveNext())
            {
                int[] set = (int[])e1.Current;

                for (int i = 0; i < set.Length; i++)
                    row[i] = set[i].ToString();
                ListViewItem lvi = new ListViewItem(row);
                chipGrid.Items.Add(lvi);
                totalSets++;
                // Caps the grid at 100 rows, however many sets were found.
                if (totalSets >= 100) // cheap out of maximum loop
                    break;
            }
 
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // nPlayerNumber only allows 1 to 10, so playerNum is at most 10 when used as an index
            // into fSplit's player arrays.
            int playerNum = System.Convert.ToInt16(nPlayerNumber.Value);
            // With no focused row, Apply does nothing.
            ListViewItem lvi = chipGrid.FocusedItem;
            if (lvi != null)
            {
                // bNoCalc stays true while the six values are changed and is cleared before the
                // explicit calcAll below.
                fSplit.bNoCalc = true;
                for (int i = 0; i < 6; i++)
                {
                    // Adds to the player's existing counts rather than replacing them, so applying
                    // the same row twice doubles that buy-in.
                    fSplit.playerTotChips[playerNum, i].Value += System.Convert.ToInt16(lvi.SubItems[i].Text);
                }
                fSplit.playerHere[playerNum].Checked = true;
                fSplit.bNoCalc = false;
                fSplit.calcAll();
                fSplit.Refresh();
                // Rerunning Calc rebuilds the grid from fSplit's values after calcAll has run.
                btnCalc_Click(sender, e);
            }
        }

        /// <summary>
        /// Keeps the fixed margins from the designer layout: grid and panel 10 pixels narrower than
        /// the form, buttons 60 pixels above its bottom edge.
        /// </summary>
        private void Buyin_Resize(object sender, EventArgs e)
        {
            chipGrid.Width = Width - 10;
            panel1.Width = Width - 10;
            btnApply.Top = Height - 60;
            btnClose.Top = Height - 60;
            btnClose.Left = Width - 80;
            btnCalc.Left = Width - 70;
            chipGrid.Height = Height - chipGrid.Top - 72;
        }
    }
}
