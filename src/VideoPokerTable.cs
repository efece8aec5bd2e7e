/*
 * Runs a five-card video poker game whose phase is kept in the Deal button's caption. "Deal"
 * shuffles, charges $5 and deals five cards; "Draw" replaces only unheld cards, pays out and flips
 * the caption back. The money total lives only as text in lblTotal, read and rewritten through N
 * and S. Clicks toggle holds, a timer reveals new cards one per tick, and Resize sizes cards from
 * the form width.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PokerTools {
	public class VideoPokerTable : System.Windows.Forms.Form {
		private CardDeck deck;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label lblTotal;
  public Card[]  mCard;

     private Label label1;
		private System.Windows.Forms.ListView lvPayout;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Label lblWin;
		private System.Windows.Forms.Panel pnlStats;
		private System.Windows.Forms.Button btnDeal;
  int mWidth, mHeight;
  HandEval he;
		private System.Windows.Forms.Button btnAdd;

  
  public VideoPokerTable() {
   //
   // Required for Windows Form Designer support
   //
   InitializeComponent();

   he = new HandEval();
   // Filled with blank cards so Paint, Resize and the hold loop have objects before the first
   // deal.
   mCard = new Card[5];
   for(int i=0; i<5; i++) {      
    mCard[i] = new Card();
   }
   deck = new CardDeck();
  }
  

  protected override void Dispose( bool disposing ) {
   if(disposing) timer1.Dispose();
   base.Dispose( disposing );
  }

  private void InitializeComponent() {
			this.timer1 = new System.Windows.Forms.Timer();
			this.lblTotal = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlStats = new System.Windows.Forms.Panel();
			this.btnAdd = new System.Windows.Forms.Button();
			this.lvPayout = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.lblWin = new System.Windows.Forms.Label();
			this.btnDeal = new System.Windows.Forms.Button();
   timer1.Tick += new System.EventHandler(this.timer1_Tick);
   lblTotal.Font = new Font("Tahoma", 12, FontStyle.Regular);
   lblTotal.ForeColor = Color.FromArgb(0,0,192);
			this.lblTotal.Location = new System.Drawing.Point(184, 8);
			this.lblTotal.Size = new System.Drawing.Size(88, 24);
			this.lblTotal.Text = "$200";
   label1.Font = new Font("Tahoma", 12, FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(120, 8);
			this.label1.Size = new System.Drawing.Size(72, 32);
			this.label1.Text = "Money";
			this.pnlStats.Controls.Add(this.btnAdd);
			this.pnlStats.Controls.Add(this.lvPayout);
			this.pnlStats.Controls.Add(this.lblWin);
			this.pnlStats.Location = new System.Drawing.Point(0, 136);
			this.pnlStats.Size = new System.Drawing.Size(248, 224);
			this.btnAdd.Location = new System.Drawing.Point(160, 32);
			this.btnAdd.Size = new System.Drawing.Size(72, 40);
			this.btnAdd.Text = "Add 200";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.lvPayout.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
					this.columnHeader1,
					this.columnHeader2});
			this.lvPayout.FullRowSelect = true;
			this.lvPayout.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
					new System.Windows.Forms.ListViewItem(new string[] {
							"Royal Flush",
							"4000"}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, null),
					new System.Windows.Forms.ListViewItem(new string[] {
							"Straight Flush",
							"250"}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, null),
					new System.Windows.Forms.ListViewItem(new string[] {
							"Four of a kind",
							"125"}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, null),
					new System.Windows.Forms.ListViewItem(new string[] {
							"Full House",
							"45"}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, null),
					new System.Windows.Forms.ListViewItem(new string[] {
							"Flush",
							"30"}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, null),
					new System.Windows.Forms.ListViewItem(new string[] {
							"Straight",
							"20"}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, null),
					new System.Windows.Forms.ListViewItem(new string[] {
							"Three of a kind",
							"15"}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, null),
					new System.Windows.Forms.ListViewItem(new string[] {
							"Two pair",
							"10"}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, null),
					new System.Windows.Forms.ListViewItem(new string[] {
							"Jacks or better",
							"5"}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, null)});
			this.lvPayout.Location = new System.Drawing.Point(0, 32);
			this.lvPayout.Size = new System.Drawing.Size(160, 184);
			this.lvPayout.View = System.Windows.Forms.View.Details;
			this.columnHeader1.Text = "Hand";
			this.columnHeader1.Width = 95;
			this.columnHeader2.Text = "Payout";
			this.columnHeader2.Width = 60;
			this.lblWin.Font = new System.Drawing.Font("Tahoma", 9, FontStyle.Bold);
			this.lblWin.ForeColor = System.Drawing.SystemColors.Desktop;
			this.lblWin.Location = new System.Drawing.Point(8, 8);
			this.lblWin.Size = new System.Drawing.Size(208, 24);
			this.lblWin.Text = "nothing";
			this.btnDeal.Location = new System.Drawing.Point(8, 8);
			this.btnDeal.Size = new System.Drawing.Size(96, 32);
			this.btnDeal.Text = "Deal";
			this.btnDeal.Click += new System.EventHandler(this.btnDeal_Click);
			this.ClientSize = new System.Drawing.Size(634, 438);
			this.Controls.Add(this.btnDeal);
			this.Controls.Add(this.lblTotal);
			this.Controls.Add(this.pnlStats);
			this.Controls.Add(this.label1);
			this.Text = "VideoPokerTable";
			this.Resize += new System.EventHandler(this.VideoPokerTable_Resize);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.VideoPokerTable_MouseDown);
			this.Load += new System.EventHandler(this.VideoPokerTable_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.VideoPokerTable_Paint);

		}
  /// <summary>
  /// Reveals the first hidden card and repaints; once every card is shown the timer stops itself.
  /// </summary>
  private void timer1_Tick(object sender, System.EventArgs e) {
   int i;
   bool found = false;

   for(i=0; i<5; i++) 
    if(!mCard[i].shown) {
     mCard[i].shown = true;
     found = true;
     break;
    }

   if(!found) {
    timer1.Enabled = false;
    return;
   }
   Refresh();
  }
  
  int N(string s) {
   // Empty text counts as 0 and a leading $ is dropped, so "$195" parses to 195; any other
   // non-numeric text makes Convert throw.
   if(s.Equals("")) s = "0";
   if(s.StartsWith("$")) s = s.Substring(1);
   return(Convert.ToInt32(s, 10));
  }
  
  String S(double v) {
   return(v.ToString());
  }
  
  String S(int v) {
   return(v.ToString());
  }
  
  private void btnDeal_Click(object sender, System.EventArgs e) {
   DealCards();
   Refresh();
  }

 private void SetCardPos(ref Card c, int nPos) {
   int x, y;

   // Splits the width into five slots: at Width 240, sp is 46, cards are 41 by 55, and slot 2
   // starts at x 97.
   int sp = ((Width-10)/5);
   x = 5;
   y = 42;
   
   mWidth = (sp-5);
   mHeight = (int)(mWidth*1.36);
   c.cardSize.Width = mWidth;
   c.cardSize.Height = mHeight;
   c.xPos = x +nPos*sp;
   c.yPos = y;
 }
  
  public void DealCards() {
   int i;
   int[]  card = new int[4];
   int handRank, winamt;

   if(btnDeal.Text == "Deal") {
    deck.Shuffle();  
    btnDeal.Text = "Draw";
    lblTotal.Text = "$"+S(N(lblTotal.Text)-5);
   }
   else btnDeal.Text = "Deal";

   for(i=0; i<5; i++) {
    // On a fresh deal every card is replaced, but on the draw only unheld ones are; each hold is
    // cleared for the next hand.
    if((btnDeal.Text == "Draw") || (!mCard[i].hold)) {
     mCard[i] = deck.DealCard();
     SetCardPos(ref mCard[i], i);
     mCard[i].shown = false;
    }
    mCard[i].AddCardToHand(ref card);
    mCard[i].hold  = false;
   }
   
   long handValue = he.Hand_5_Eval(card);
   // The top byte minus one picks the payout row, counting up from the bottom: a top byte of 9
   // gives handRank 8 and row 0.
   handRank = (int)(handValue>>24)-1;   
   lblWin.Text = "";
   if(handValue >=  0x010b0000) {     
    
    lvPayout.Items[8-handRank].Selected = true;
    lblWin.Text = lvPayout.Items[8-handRank].SubItems[0].Text;
    // Only the draw phase pays; after the deal the winning row is just highlighted.
    if(btnDeal.Text == "Deal") {
     winamt=N(lvPayout.Items[8-handRank].SubItems[1].Text);

     lblWin.Text += " Win  $"+winamt;
     lblTotal.Text = "$"+S(N(lblTotal.Text)+winamt);
    }
   }
   timer1.Enabled = true;
  }
  
  private void VideoPokerTable_Paint(object sender, 
  System.Windows.Forms.PaintEventArgs e) {
   for(int i = 0; i < 5; i++) 
    mCard[i].DrawCard(e.Graphics);
  }
  
  private void VideoPokerTable_MouseDown(object sender, 
  System.Windows.Forms.MouseEventArgs e) {
   if (btnDeal.Text == "Draw") {
    for(int i=0; i<5; i++) 
     if(mCard[i].InBounds(e.X,e.Y)) {
      mCard[i].hold = !mCard[i].hold;
      break;
     }
    Refresh();
   }
  }
  private void VideoPokerTable_Load(object sender, System.EventArgs e) {
   if(Screen.PrimaryScreen.Bounds.Width<300) {
    Width = 240;
    Height = 320;
   }
   VideoPokerTable_Resize(sender, e);
  }
  
  private void VideoPokerTable_Resize(object sender, System.EventArgs e) {  
   for(int i=0; i<5; i++) 
    SetCardPos(ref mCard[i],i);
   // Keeps the stats panel 12 pixels below the cards, which start at y 42.
   pnlStats.Top = (int)(mCard[0].cardSize.Height+42+12);
  }

		private void btnAdd_Click(object sender, System.EventArgs e) {
   lblTotal.Text = "$" + S(N(lblTotal.Text)+200);
		}

}
}
