/*
 * Splits a bank of poker chips among up to ten players. The grid has eleven rows, with row 0 the
 * bank and rows 1 to 10 the players, and six chip columns whose values come from combo boxes.
 * Every change to a count, a value or a player's presence ends in calcAll, which refreshes the
 * per-column Left counts, each row's totals and the even-share labels. Bulk updates set bNoCalc
 * first and call calcAll once afterwards. EvenSplit and the even-money pass rewrite player counts
 * from the bank row. The table is saved to and reloaded from a space-separated text file, and
 * default.dat is read at start-up.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PokerTools
{
	/// <summary>
	/// Summary description for frmSplit.
	/// </summary>
	public class frmSplit : System.Windows.Forms.Form
	{
		/// <summary>
		/// These sizes dimension every control array; the total arrays get one extra slot, index
		/// maxNumPlayers, for the Left row.
		/// </summary>
		const int maxNumPlayers = 11;
		const int numChipTypes = 6;

		/// <summary>
		/// A screen width of 300 px or less selects the small-screen layout, both here and in
		/// SetupNumeric.
		/// </summary>
		int m_nScreenWidth;
		int m_nScreenHeight;
		/// <summary>
		/// Column pitch in pixels; m_ndY is the row pitch, and both also drive the scroll offsets
		/// and the row number recovered from a checkbox position.
		/// </summary>
		int m_ndX;
		int m_ndY;
		private System.Windows.Forms.Panel pnlTopHeader;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel pnlSideLabels;
		private System.Windows.Forms.Panel pnlTotals;
		private System.Windows.Forms.Panel pnlLeft;
		private System.Windows.Forms.HScrollBar hScrollBar1;
		private System.Windows.Forms.VScrollBar vScrollBar1;
		private System.Windows.Forms.Panel pnlValues;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Panel pnlLeftTotals;
		private System.Windows.Forms.Panel pnlHeaderTotals;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label lblEvenChips;
		private System.Windows.Forms.Label lblEvenMoney;
		private System.Windows.Forms.Panel pnlTopLeft;
		private System.Windows.Forms.Panel pnlBottomLeft;
		private System.Windows.Forms.Panel pnlMaxValues;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ToolBarButton tbClose;
		private System.Windows.Forms.ToolBarButton tbQuickSplit;
		private System.Windows.Forms.ToolBarButton tbEvenSplit;
		private System.Windows.Forms.ToolBarButton tbSave;
		private System.Windows.Forms.ToolBarButton tbOpen;
		private System.Windows.Forms.ToolBarButton tbBuyIn;
		/// <summary>
		/// In totDollars and totChips, index 0 is the bank, 1 to 10 are the players and
		/// maxNumPlayers is the Left row.
		/// </summary>
		public System.Windows.Forms.Label[] totDollars;
		public System.Windows.Forms.Label[] totChips;
		public System.Windows.Forms.Label[] totLeft;
		public System.Windows.Forms.ComboBox[] valChips;
		public System.Windows.Forms.NumericUpDown[,] playerTotChips;
		public System.Windows.Forms.CheckBox[] playerHere;

		/// <summary>
		/// While true, calcAll returns at once, so a batch of count changes does not recalculate on
		/// every NumericUpDown event; clear it before the single closing calcAll.
		/// </summary>
		public bool bNoCalc = false;
		public Player[] players = new Player[frmSplit.maxNumPlayers];

		public frmSplit()
		{
			InitializeComponent();

			m_nScreenWidth = Screen.PrimaryScreen.Bounds.Width;
			m_nScreenHeight = Screen.PrimaryScreen.Bounds.Height;
			m_ndX = 64;
			m_ndY = 25;

			valChips = new ComboBox[numChipTypes];
			totLeft = new Label[numChipTypes];
			playerTotChips = new NumericUpDown[maxNumPlayers, numChipTypes];
			playerHere = new CheckBox[maxNumPlayers];
			totDollars = new Label[maxNumPlayers + 1];
			totChips = new Label[maxNumPlayers + 1];

			for (int col = 0; col < numChipTypes; col++)
			{
				valChips[col] = new ComboBox();
				// The combos sit at y 20, just below the 16 px colour strips in the header.
				SetupComboBox(ref valChips[col], col * m_ndX, 20);
				pnlTopHeader.Controls.Add(valChips[col]);
				totLeft[col] = new Label();
				SetLabel(ref totLeft[col], col * m_ndX, 0, m_ndX, "");
				pnlLeft.Controls.Add(totLeft[col]);
			}
			// Row 0 is the bank, in the header level with the "Bank" label; its checkbox stays hidden.
			for (int row = 0; row < maxNumPlayers; row++)
			{
				Panel pnl = (row == 0) ? pnlTopHeader : pnlValues;
				int y = (row == 0) ? 52 : (row - 1) * m_ndY;
				for (int col = 0; col < numChipTypes; col++)
				{
					playerTotChips[row, col] = new NumericUpDown();
					pnl.Controls.Add(playerTotChips[row, col]);
					// The box is added before setup so that the BringToFront inside SetupNumeric
					// reorders it within its panel; each later column ends up above its left
					// neighbour.
					SetupNumeric(ref playerTotChips[row, col], col * m_ndX, y, 1);
				}
				playerHere[row] = new CheckBox();
				// Rows are placed at (row-1)*25, so row 0's box lands at -25 and
				// checkBox_CheckStateChanged can recover a row as (Top+25)/25.
				SetupCheckBox(ref playerHere[row], 0, (row - 1) * m_ndY, row);
				pnlSideLabels.Controls.Add(playerHere[row]);
			}
			// Totals: the bank's in the header, the players' beside their rows, what is left below.
			for (int row = 0; row <= maxNumPlayers; row++)
			{
				Panel pnl = pnlTotals;
				int y = (row - 1) * m_ndY;
				if (row == 0)
				{
					pnl = pnlHeaderTotals;
					y = 52;
				}
				else if (row == maxNumPlayers)
				{
					pnl = pnlLeftTotals;
					y = 0;
				}
				totDollars[row] = new Label();
				// The dollar label at x 4 and the chip label at x 68 line up with the Dollars and
				// Chips headings in pnlHeaderTotals.
				SetLabel(ref totDollars[row], 4, y, 60, "");
				totChips[row] = new Label();
				SetLabel(ref totChips[row], 68, y, 56, "");
				pnl.Controls.AddRange(new Control[] { totDollars[row], totChips[row] });
			}

			if (m_nScreenWidth <= 300)
			{
				// 240x320: the chip columns scroll from x 24 and the player rows from y 80, the
				// totals stand beyond the last column, the Left row covers the rows below it and
				// the toolbar goes to the bottom; the title bar takes 26 px of the height.
				int right = 24 + numChipTypes * m_ndX;
				SetPanelLoc(ref pnlTopLeft, 0, 0, 24, 80);
				SetPanelLoc(ref pnlTopHeader, 24, 0, numChipTypes * m_ndX, 80);
				SetPanelLoc(ref pnlHeaderTotals, right, 0, 128, 80);
				SetPanelLoc(ref pnlSideLabels, 0, 80, 24, 10 * m_ndY);
				SetPanelLoc(ref pnlValues, 24, 80, numChipTypes * m_ndX, 10 * m_ndY);
				SetPanelLoc(ref pnlTotals, right, 80, 128, 10 * m_ndY);
				SetPanelLoc(ref pnlBottomLeft, 0, 232, 24, 64);
				SetPanelLoc(ref pnlLeft, 24, 232, numChipTypes * m_ndX, 64);
				SetPanelLoc(ref pnlLeftTotals, right, 232, 128, 64);
				toolBar1.Dock = DockStyle.Bottom;
				toolBar1.BringToFront();
				ClientSize = new Size(m_nScreenWidth, m_nScreenHeight - 26);
				StartPosition = FormStartPosition.CenterScreen;
			}
			else
			{
				// The designer layout already shows all six columns (384 px) and all ten rows (250
				// of 280 px), so the scroll bars are not needed.
				hScrollBar1.Visible = false;
				vScrollBar1.Visible = false;
			}
		}

		void SetLabel(ref Label lbl, int x, int y, int w, string text)
		{
			lbl.Location = new Point(x, y);
			lbl.Size = new Size(w, 24);
			lbl.Text = text;
			lbl.TextAlign = ContentAlignment.MiddleCenter;
		}
		/// <summary>
		/// Every column gets the same fixed list; D parses the selected text, so each entry must
		/// stay a plain number.
		/// </summary>
		void SetupComboBox(ref ComboBox cmb, int x, int y)
		{
			cmb.Items.Add(".01");
			cmb.Items.Add(".05");
			cmb.Items.Add(".10");
			cmb.Items.Add(".25");
			cmb.Items.Add(".50");
			cmb.Items.Add("1");
			cmb.Items.Add("2");
			cmb.Items.Add("5");
			cmb.Items.Add("10");
			cmb.Items.Add("20");
			cmb.Items.Add("25");
			cmb.Items.Add("50");
			cmb.Items.Add("100");
			cmb.Items.Add("200");
			cmb.Items.Add("500");
			cmb.Items.Add("1000");
			cmb.Items.Add("5000");
			cmb.Items.Add("10000");
			cmb.Location = new Point(x, y);
			cmb.Size = new Size(m_ndX, m_ndY);
			cmb.SelectedIndexChanged +=new EventHandler(comboBox_SelectedIndexChanged);
		}
		/// <summary>
		/// Maximum 1000 caps every count, so a larger value assigned from a file throws. On small
		/// screens the boxes are 90 px wide on a 64 px pitch, so neighbours overlap by 26 px. Both
		/// events recalculate, so typing triggers calcAll on each keystroke.
		/// </summary>
		void SetupNumeric(ref NumericUpDown edit, int x, int y, int increment)
		{
			edit.Increment = increment;
			edit.Maximum = 1000;
			edit.Location = new Point(x, y);
			if (m_nScreenWidth <= 300)
			{
				edit.Size = new Size(m_ndX+26, 24);
			}
			else
			{
				edit.Size = new Size(m_ndX-4, 24);
			}
			edit.TextChanged +=new EventHandler(txtBox_TextChanged);
			edit.ValueChanged +=new EventHandler(txtBox_ValueChanged);
			edit.BringToFront();
		}
		void SetupCheckBox(ref CheckBox edit, int x, int y, int num)
		{
			edit.Checked = false;
			edit.CheckState = CheckState.Unchecked;
			edit.Location = new Point(x, y);
			edit.Size = new Size(128, 24);
			// The caption is the row number directly followed by "Player", e.g. "3Player".
			edit.Text = num.ToString() + "Player";
			edit.CheckStateChanged +=new EventHandler(checkBox_CheckStateChanged);
		}
		void SetPanelLoc(ref Panel o, int x, int y, int width, int height)
		{
			o.Left = x;
			o.Top = y;
			o.Width = width;
			o.Height = height;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the desktop layout: 64 px colour strips per column, row labels in the left 64 px,
		/// totals in a 128 px strip at x 448 and the Left row at y 392. The toolbar buttons use
		/// image indices 0 to 5, and tbClose starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSplit));
			this.pnlTopHeader = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.panel6 = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.panel7 = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.pnlSideLabels = new System.Windows.Forms.Panel();
			this.pnlTotals = new System.Windows.Forms.Panel();
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.pnlValues = new System.Windows.Forms.Panel();
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.pnlLeftTotals = new System.Windows.Forms.Panel();
			this.pnlHeaderTotals = new System.Windows.Forms.Panel();
			this.pnlMaxValues = new System.Windows.Forms.Panel();
			this.lblEvenMoney = new System.Windows.Forms.Label();
			this.lblEvenChips = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.pnlTopLeft = new System.Windows.Forms.Panel();
			this.label7 = new System.Windows.Forms.Label();
			this.pnlBottomLeft = new System.Windows.Forms.Panel();
			this.label10 = new System.Windows.Forms.Label();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.tbClose = new System.Windows.Forms.ToolBarButton();
			this.tbOpen = new System.Windows.Forms.ToolBarButton();
			this.tbSave = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.tbQuickSplit = new System.Windows.Forms.ToolBarButton();
			this.tbEvenSplit = new System.Windows.Forms.ToolBarButton();
			this.tbBuyIn = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.pnlTopHeader.BackColor = System.Drawing.Color.Silver;
			this.pnlTopHeader.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.panel2,
																					   this.panel3,
																					   this.panel4,
																					   this.panel5,
																					   this.panel6,
																					   this.panel7});
			this.pnlTopHeader.Location = new System.Drawing.Point(64, 32);
			this.pnlTopHeader.Size = new System.Drawing.Size(384, 80);
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.label2});
			this.panel2.Size = new System.Drawing.Size(64, 16);
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label2.ForeColor = System.Drawing.Color.Navy;
			this.label2.Size = new System.Drawing.Size(56, 16);
			this.label2.Text = "White";
			this.panel3.BackColor = System.Drawing.Color.Firebrick;
			this.panel3.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.label1});
			this.panel3.Location = new System.Drawing.Point(64, 0);
			this.panel3.Size = new System.Drawing.Size(64, 16);
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.Text = "Red";
			this.panel4.BackColor = System.Drawing.Color.DarkSlateBlue;
			this.panel4.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.label3});
			this.panel4.Location = new System.Drawing.Point(128, 0);
			this.panel4.Size = new System.Drawing.Size(64, 16);
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Size = new System.Drawing.Size(64, 16);
			this.label3.Text = "Blue";
			this.panel5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(0)));
			this.panel5.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.label4});
			this.panel5.Location = new System.Drawing.Point(192, 0);
			this.panel5.Size = new System.Drawing.Size(64, 16);
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label4.ForeColor = System.Drawing.Color.White;
			this.label4.Size = new System.Drawing.Size(56, 16);
			this.label4.Text = "Green";
			this.panel6.BackColor = System.Drawing.Color.Gold;
			this.panel6.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.label5});
			this.panel6.Location = new System.Drawing.Point(256, 0);
			this.panel6.Size = new System.Drawing.Size(64, 16);
			this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label5.ForeColor = System.Drawing.Color.White;
			this.label5.Size = new System.Drawing.Size(56, 16);
			this.label5.Text = "Yellow";
			this.panel7.BackColor = System.Drawing.Color.Black;
			this.panel7.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.label6});
			this.panel7.Location = new System.Drawing.Point(320, 0);
			this.panel7.Size = new System.Drawing.Size(64, 16);
			this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label6.ForeColor = System.Drawing.Color.White;
			this.label6.Size = new System.Drawing.Size(56, 16);
			this.label6.Text = "Black";
			this.pnlSideLabels.Location = new System.Drawing.Point(0, 112);
			this.pnlSideLabels.Size = new System.Drawing.Size(64, 280);
			this.pnlTotals.Location = new System.Drawing.Point(448, 112);
			this.pnlTotals.Size = new System.Drawing.Size(128, 280);
			this.pnlLeft.Location = new System.Drawing.Point(64, 392);
			this.pnlLeft.Size = new System.Drawing.Size(384, 32);
			this.pnlValues.Location = new System.Drawing.Point(64, 112);
			this.pnlValues.Size = new System.Drawing.Size(384, 280);
			this.hScrollBar1.LargeChange = 3;
			this.hScrollBar1.Location = new System.Drawing.Point(48, 256);
			this.hScrollBar1.Maximum = 5;
			this.hScrollBar1.Size = new System.Drawing.Size(144, 8);
			this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
			this.vScrollBar1.LargeChange = 4;
			this.vScrollBar1.Location = new System.Drawing.Point(232, 80);
			this.vScrollBar1.Maximum = 7;
			this.vScrollBar1.Size = new System.Drawing.Size(8, 160);
			this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
			this.pnlLeftTotals.Location = new System.Drawing.Point(448, 392);
			this.pnlLeftTotals.Size = new System.Drawing.Size(128, 32);
			this.pnlHeaderTotals.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.pnlMaxValues,
																						 this.label13,
																						 this.label14});
			this.pnlHeaderTotals.Location = new System.Drawing.Point(448, 32);
			this.pnlHeaderTotals.Size = new System.Drawing.Size(128, 80);
			this.pnlMaxValues.BackColor = System.Drawing.Color.SandyBrown;
			this.pnlMaxValues.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.lblEvenMoney,
																					   this.lblEvenChips});
			this.pnlMaxValues.Location = new System.Drawing.Point(4, 16);
			this.pnlMaxValues.Size = new System.Drawing.Size(120, 26);
			this.lblEvenMoney.Location = new System.Drawing.Point(8, 4);
			this.lblEvenMoney.Size = new System.Drawing.Size(56, 20);
			this.lblEvenMoney.Text = "100";
			this.lblEvenMoney.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblEvenChips.Location = new System.Drawing.Point(64, 4);
			this.lblEvenChips.Size = new System.Drawing.Size(56, 20);
			this.lblEvenChips.Text = "300";
			this.lblEvenChips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label13.Font = new System.Drawing.Font("Tahoma", 9F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline));
			this.label13.Location = new System.Drawing.Point(4, 0);
			this.label13.Size = new System.Drawing.Size(60, 21);
			this.label13.Text = "Dollars";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label14.Font = new System.Drawing.Font("Tahoma", 9F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline));
			this.label14.Location = new System.Drawing.Point(68, 0);
			this.label14.Size = new System.Drawing.Size(56, 24);
			this.label14.Text = "Chips";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pnlTopLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.label7});
			this.pnlTopLeft.Location = new System.Drawing.Point(0, 32);
			this.pnlTopLeft.Size = new System.Drawing.Size(64, 80);
			this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label7.Location = new System.Drawing.Point(0, 56);
			this.label7.Size = new System.Drawing.Size(56, 16);
			this.label7.Text = "Bank";
			this.pnlBottomLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.label10});
			this.pnlBottomLeft.Location = new System.Drawing.Point(0, 392);
			this.pnlBottomLeft.Size = new System.Drawing.Size(64, 32);
			this.label10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label10.Size = new System.Drawing.Size(48, 24);
			this.label10.Text = "Left";
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.tbClose,
																						this.tbOpen,
																						this.tbSave,
																						this.toolBarButton6,
																						this.tbQuickSplit,
																						this.tbEvenSplit,
																						this.tbBuyIn});
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			this.tbClose.ImageIndex = 0;
			this.tbClose.Visible = false;
			this.tbOpen.ImageIndex = 1;
			this.tbSave.ImageIndex = 2;
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.tbQuickSplit.ImageIndex = 3;
			this.tbEvenSplit.ImageIndex = 4;
			this.tbBuyIn.ImageIndex = 5;
			this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource")));
			this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource1")));
			this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource2")));
			this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource3")));
			this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource4")));
			this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource5")));
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.saveFileDialog1.FileName = "doc1";
			this.ClientSize = new System.Drawing.Size(578, 445);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlBottomLeft,
																		  this.pnlLeftTotals,
																		  this.pnlHeaderTotals,
																		  this.pnlTopLeft,
																		  this.hScrollBar1,
																		  this.vScrollBar1,
																		  this.pnlLeft,
																		  this.pnlTotals,
																		  this.pnlSideLabels,
																		  this.pnlTopHeader,
																		  this.pnlValues,
																		  this.toolBar1});
			this.Text = "Chip Splitter";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);

		}
		#endregion
		double D(string s)
		{
			if (s.Equals("")) s = "0";
			if (s.StartsWith("$")) s = s.Substring(1);
			return (Convert.ToDouble(s));
		}
		/// <summary>
		/// Like D but a base-10 integer parse, so text such as "1.5" throws; it is applied only to
		/// chip counts, which may be negative Left counts such as "-2".
		/// </summary>
		int N(string s)
		{
			if (s.Equals("")) s = "0";
			if (s.StartsWith("$")) s = s.Substring(1);
			return (Convert.ToInt32(s, 10));
		}
		/// <summary>
		/// Gives a column's dollar value as chip value times count, e.g. P("25", "3") is 75.
		/// </summary>
		double P(string s, string d)
		{
			if (s.Equals("")) s = "0";
			if (s.StartsWith("$")) s = s.Substring(1);
			return (D(s)*N(d));
		}
		string S(double v)
		{
			return(v.ToString());
		}
		string S(int v)
		{
			return(v.ToString());
		}
		/// <summary>
		/// Money is read from each box's Text and chips from its Value. For example, counts 3 and 2
		/// in columns worth 1 and 5 give "$13" and "5".
		/// </summary>
		void CalcPlayerTotals(int row)
		{
			int i;
			double money = 0.0;
			int chips = 0;

			for (i = 0; i < numChipTypes; i++)
			{
				money += D(valChips[i].Text)*D(playerTotChips[row, i].Text);
				chips += Convert.ToInt32(playerTotChips[row, i].Value);
			}
			totDollars[row].Text = "$"+S(money);
			totChips[row].Text = S(chips);
		}
		/// <summary>
		/// Subtracts rows 1 to 10 from the bank count, so the result goes negative when players
		/// hold more than the bank. For example, 150 less four players at 37 leaves 2.
		/// </summary>
		void CalcLeftChips(int col)
		{
			int i;
			int t = Convert.ToInt32(playerTotChips[0, col].Value);

			for (i = 1; i < frmSplit.maxNumPlayers; i++)
			{
				t -= Convert.ToInt32(playerTotChips[i, col].Value);
			}
			totLeft[col].Text = S(t);
		}
		/// <summary>
		/// Only rows 1 to 10 are counted, so the bank's hidden checkbox never adds a player.
		/// </summary>
		int GetNumPlayers()
		{
			int num = 0;

			for (int i = 1; i < frmSplit.maxNumPlayers; i++)
			{
				if (playerHere[i].Checked) num++;
			}
			return num;
		}
		/// <summary>
		/// The Left counts are written first because the dollar loop below reads them back from the
		/// totLeft labels.
		/// </summary>
		void calcLeft()
		{
			double money = 0;
			int chips = 0;

			for (int col = 0; col < numChipTypes; col++)
			{
				CalcLeftChips(col);
			}
			for (int col = 0; col < numChipTypes; col++)
			{
				money += P(valChips[col].Text, totLeft[col].Text);
				chips += N(totLeft[col].Text);
			}
			totDollars[frmSplit.maxNumPlayers].Text = "$"+S(money);
			totChips[frmSplit.maxNumPlayers].Text = S(chips);
		}
		public void calcAll()
		{
			if (bNoCalc) return;
			calcLeft();
			for (int row = 0; row < frmSplit.maxNumPlayers; row++)
			{
				CalcPlayerTotals(row);
			}
			int num = GetNumPlayers();
			if (num > 0)
			{
				// The integer division truncates, e.g. 450 bank chips over 4 players gives 112.
				lblEvenChips.Text = S(N(totChips[0].Text)/num);
				// Bank dollars per player are floored to a multiple of the first column's value.
				// With the default bank ($7025) and 4 players, 1756.25 becomes $1756 for a 1 chip,
				// or $1755 for a 5 chip.
				double u = D(totDollars[0].Text)/num;
				double v = D(valChips[0].Text);
				u = Math.Floor(u/v)*v;
				lblEvenMoney.Text = "$"+S(u);
			}
			else
			{
				lblEvenChips.Text = "";
				lblEvenMoney.Text = "";
			}
		}
		/// <summary>
		/// Each checked player gets floor(bank count / players) of every column, e.g. 150 over 4
		/// gives 37 and leaves 2 in Left. With no checked player the division is never reached.
		/// </summary>
		void EvenSplit()
		{
			int num = GetNumPlayers();

			bNoCalc = true;
			for (int i = 1; i < frmSplit.maxNumPlayers; i++)
			{
				if (playerHere[i].Checked)
				{
					for (int j = 0; j < numChipTypes; j++)
					{
						// Reset player values to an even split
						playerTotChips[i, j].Value = decimal.Floor(playerTotChips[0, j].Value / num);
					}
				}
			}
			bNoCalc = false;
			calcAll();
		}

		/// <summary>
		/// The built-in defaults are applied first and default.dat then overrides them. The bank's
		/// 25 increment is set after the load. The closing EvenSplit replaces the counts of checked
		/// players, so only unchecked rows keep their loaded counts.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			bNoCalc = true;
			valChips[0].Text = "1";
			valChips[1].Text = "5";
			valChips[2].Text = "10";
			valChips[3].Text = "25";
			valChips[4].Text = "50";
			valChips[5].Text = "100";
			playerTotChips[0, 0].Value = 150;
			playerTotChips[0, 1].Value = 100;
			playerTotChips[0, 2].Value = 75;
			playerTotChips[0, 3].Value = 75;
			playerTotChips[0, 4].Value = 25;
			playerTotChips[0, 5].Value = 25;

			string fileName;
			try
			{
				fileName = System.IO.Directory.GetCurrentDirectory() + "\\default.dat";
			}
			catch
			{
				// If the current directory cannot be read, the name is resolved relative to
				// wherever the file call looks.
				fileName = "default.dat";
			}

			LoadFromFile(fileName);

			for (int i = 0; i < numChipTypes; i++)
			{
				playerTotChips[0, i].Increment = 25;
			}

			playerHere[0].Visible = false;
			bNoCalc = false;
			EvenSplit();
		}

		private void checkBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			CheckBox cb = (CheckBox)sender;
			bNoCalc = true;
			// Player 1's box is at Top 0, giving row 1, and player 10's is at 225, giving row 10.
			int row = (cb.Top + m_ndY)/m_ndY;

			// Unchecking zeroes the row with recalculation held off; checking keeps the counts,
			// and calcAll then recounts the players.
			if (cb.Checked == false)
			{
				for (int col = 0; col < numChipTypes; col++)
				{
					playerTotChips[row, col].Value = 0;
				}
			}
			bNoCalc = false;
			calcAll();
		}

		private void btnQuick_Click(object sender, System.EventArgs e)
		{
			EvenSplit();
		}

		/// <summary>
		/// Nudges checked players' dollar totals towards the even-money label one chip at a time. A
		/// player is matched only when both display strings are identical.
		/// </summary>
		private void btnEvenMoney_Click(object sender, System.EventArgs e)
		{
			int row, i, j, col, indx;
			int trys = 0;
			double bal, dVal;
			double EvenMoney;
			int evenMoneyPlayers = 0;

			dVal = D(valChips[0].Text);

			// Counts how many checked players differ from the even money target by comparing
			// display strings.
			for (row = 0; row < frmSplit.maxNumPlayers - 1; row++)
			{
				if (playerHere[row + 1].Checked && totDollars[row + 1].Text != lblEvenMoney.Text)
				{
					evenMoneyPlayers++;
				}
			}
			// The loop stops when every player matches, after 200 passes, or when the Left dollar
			// label divided by the unmatched players falls below the first column's value.
			while ((evenMoneyPlayers > 0) && (trys < 200) && ((D(totDollars[frmSplit.maxNumPlayers].Text)/evenMoneyPlayers) >= dVal))
			{
				for (row = 0; row < frmSplit.maxNumPlayers - 1; row++)
				{
					i = row + 1;
					if (!playerHere[i].Checked) continue;
					EvenMoney = D(lblEvenMoney.Text);
					bal = EvenMoney - D(totDollars[i].Text);
					// Takes the lowest column with chips left whose value covers the shortfall,
					// otherwise the highest column with chips left. For example, a shortfall of 6
					// skips the 1 and the 5 and adds one 10 chip, overshooting to -4.
					if (bal > 0)
					{
						indx = -1;
						for (col = 0; col < numChipTypes; col++)
						{
							if (N(totLeft[col].Text) > 0)
							{
								indx = col;
								if (D(valChips[col].Text) >= bal) break;
							}
						}
						if (indx >= 0)
						{
							// Setting Value raises ValueChanged, and because bNoCalc is false
							// here, calcAll refreshes all totals and Left counts before the
							// comparison below.
							playerTotChips[i, indx].Value++;
							CalcPlayerTotals(row);
							if (totDollars[row + 1].Text == lblEvenMoney.Text) 
							{
								evenMoneyPlayers--;
							}
							// At most one chip moves per pass, so converging can take many of the
							// 200 passes.
							break;
						}
					}
					else if (bal < 0)
					{
						// Scans from the highest column the player holds down to the first whose
						// value fits within the excess, otherwise takes the lowest held column.
						// For example, an excess of 4 skips every larger column and removes one 1
						// chip.
						indx = -1;
						for (col = numChipTypes-1; col >= 0; col--)
						{
							if (playerTotChips[i, col].Value > 0)
							{
								indx = col;
								if (D(valChips[col].Text) <= (-bal)) break;
							}
						}
						if (indx >= 0)
						{
							playerTotChips[i, indx].Value--;
							CalcPlayerTotals(row);
							if (totDollars[row + 1].Text == lblEvenMoney.Text) 
							{
								evenMoneyPlayers--;
							}
							break;
						}
					}
				}
				for (j = 0; j < numChipTypes; j++)
				{
					CalcLeftChips(j);
				}
				trys++;
			}
		}

		private void btnExactSplit_Click(object sender, System.EventArgs e)
		{
			btnEvenMoney_Click(sender, e);
		}

		private void comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			calcAll();
		}

		private void txtBox_ValueChanged(object sender, System.EventArgs e)
		{
			calcAll();
		}

		private void txtBox_TextChanged(object sender, System.EventArgs e)
		{
			calcAll();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void Form1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void hScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			// Header, grid and Left row move together by one 64 px column per step. With Maximum 5
			// and LargeChange 3 the user can reach 3, giving 24-192 = -168, which puts the last
			// column's edge at the 240 px screen edge.
			pnlTopHeader.Left = 24 - (hScrollBar1.Value * m_ndX);
			pnlValues.Left = pnlTopHeader.Left;
			pnlLeft.Left = pnlTopHeader.Left;
		}

		private void vScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			// With Maximum 7 and LargeChange 4 the user reaches 4, so rows move up to 80-100 =
			// -20.
			pnlSideLabels.Top = 80 - (vScrollBar1.Value * m_ndY);
			pnlValues.Top = pnlSideLabels.Top;
			pnlTotals.Top = pnlSideLabels.Top;
		}
		/// <summary>
		/// Writes the format LoadFromFile reads. The first line holds six "value count" pairs. Each
		/// of ten further lines holds "+" or "-" and then six counts, with every item followed by a
		/// space. FilterIndex 2 preselects All files.
		/// </summary>
		void SaveData(string sFile)
		{
			try
			{
				saveFileDialog1.InitialDirectory = System.IO.Directory.GetCurrentDirectory();
			}
			catch
			{
			}
		
			saveFileDialog1.Filter = "dat files (*.dat)|*.dat|All files (*.*)|*.*" ;
			saveFileDialog1.FilterIndex = 2 ;
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				System.IO.StreamWriter sr;

				if ((sr = System.IO.File.CreateText(saveFileDialog1.FileName)) != null)
				{
					for (int i = 0; i < numChipTypes; i++)
					{
						sr.Write(valChips[i].Text + " ");
						sr.Write(playerTotChips[0, i].Text + " ");
					}
					sr.WriteLine();
					for (int i = 0; i < (frmSplit.maxNumPlayers-1); i++)
					{
						// Presence and counts are both row i+1's; row 0, the bank, is on the first line.
						if (playerHere[i+1].Checked)
						{
							sr.Write("+ ");
						}
						else
						{
							sr.Write("- ");
						}
						for (int j = 0; j < numChipTypes; j++)
						{
							sr.Write(playerTotChips[i+1, j].Text + " ");
						}
						sr.WriteLine();
					}
					sr.Close();
				}
			}
		}
		/// <summary>
		/// A file that cannot be found is ignored. Any other failure, such as a missing folder, a
		/// short line or a count above 1000, closes the reader and reports that the file could not
		/// be fully read.
		/// </summary>
		void LoadFromFile(string sFile)
		{
			string delimiters = " ,:";
			char[] delimiter = delimiters.ToCharArray();
			System.IO.StreamReader sr = null;
			string data;
			string[] words = null;

			try
			{
				if ((sr = new System.IO.StreamReader(sFile, false)) != null)
				{
					bNoCalc = true;
					data = sr.ReadLine();
					words = data.Split(delimiter);
					for (int i = 0; i < numChipTypes; i++)
					{
						valChips[i].Text = words[i*2];
						playerTotChips[0, i].Value = N(words[i*2+1]);
					}
					for (int i = 0; i < (frmSplit.maxNumPlayers-1); i++)
					{
						data = sr.ReadLine();
						words = data.Split(delimiter);

						// Presence is set before the counts because unchecking zeroes the row in
						// checkBox_CheckStateChanged. That handler also clears bNoCalc and calls
						// calcAll, so later assignments in this load recalculate one by one.
						if (words[0] == "+") 
						{
							playerHere[i+1].Checked = true;
						}
						else
						{
							playerHere[i+1].Checked = false;
						}
						for (int j = 0; j < numChipTypes; j++)
						{
							playerTotChips[i+1, j].Value = N(words[j+1]);
						}
					}
					sr.Close();
					bNoCalc = false;
					calcAll();
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				// No such file, as when there is no default.dat: the table stays as it is.
			}
			catch
			{
				// A short line or a bad number: keep what was read, let edits recalculate and say so.
				if (sr != null) sr.Close();
				bNoCalc = false;
				MessageBox.Show("Could not read all of " + sFile, "Open");
			}
		}
		
		void LoadData(string sFile)
		{
			try
			{
				openFileDialog1.InitialDirectory = System.IO.Directory.GetCurrentDirectory();
			}
			catch
			{
			}
			
			openFileDialog1.Filter = "dat files (*.dat)|*.dat|All files (*.*)|*.*" ;
			openFileDialog1.FilterIndex = 2 ;
			// Cancelling the dialog leaves the table unchanged.
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				LoadFromFile(openFileDialog1.FileName);
			}
		}

		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// evaluate the Button property to determine which button was clicked
			if(e.Button.Equals(tbClose))
			{
				Close();
				return;
			}
			else if(e.Button.Equals(tbQuickSplit))
			{
				btnQuick_Click(sender, e);
				return;
			}
			else if(e.Button.Equals(tbEvenSplit))
			{
				btnEvenMoney_Click(sender, e);
				return;
			}
			else if(e.Button.Equals(tbBuyIn))
			{
				
				// The dialog gets this form through fSplit, runs modally and is disposed once it
				// closes.
				Buyin buyin = new Buyin();
				buyin.fSplit = this;
				buyin.ShowDialog();
				buyin.Dispose();
				return;
			}
			else if(e.Button.Equals(tbOpen))
			{
				LoadData("");
				return;
			}
			else if(e.Button.Equals(tbSave))
			{
				SaveData("");
				return;
			}
		}		
	}
}
