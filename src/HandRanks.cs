/*
 * Shows a "Hand Rankings" window that names the ten poker hand categories from best to worst, each
 * beside five example cards. The constructor turns the hands table into Card objects and places
 * them in a grid, and the Paint handler draws the names and then the cards. The cards are built
 * once, after InitializeComponent, and only redrawn on each paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PokerTools
{
	public class HandRanks : System.Windows.Forms.Form
	{
        // The hands from best to worst, each with an example: a card is its rank, as Card.GetType
        // reads it, and its suit's initial (c, d, h, s).
        private string[,] hands = {
            {"Royal Flush", "A K Q J 10", "s s s s s"},
            {"Straight Flush", "9 8 7 6 5", "h h h h h"},
            {"Four of a kind", "K K K K 3", "c d h s c"},
            {"Full House", "Q Q Q 7 7", "c d s h c"},
            {"Flush", "A J 8 6 2", "d d d d d"},
            {"Straight", "10 9 8 7 6", "c d h s c"},
            {"Three of a kind", "8 8 8 K 4", "c d h s c"},
            {"Two pair", "J J 4 4 A", "c d h s c"},
            {"One pair", "10 10 K 7 3", "h s c d h"},
            {"High card", "A Q 9 6 3", "s d c h s"}
        };
        private Card[] cards;

        public HandRanks()
		{
			InitializeComponent();

            // Five cards per row, stored row by row: row r, card i sits at r * 5 + i, so ten rows
            // give the fifty cards HandRanksTests expects.
            cards = new Card[hands.GetLength(0) * 5];
            for (int row = 0; row < hands.GetLength(0); row++)
            {
                string[] ranks = hands[row, 1].Split(' ');
                string[] suits = hands[row, 2].Split(' ');
                for (int i = 0; i < 5; i++)
                {
                    // The suit letter's position in "cdhs" (c 0, d 1, h 2, s 3) is cast to
                    // Card.CardSuits.
                    Card card = new Card(ranks[i], (Card.CardSuits)"cdhs".IndexOf(suits[i]), 0);
                    // Set on every example card; HandRanksTests checks it.
                    card.shown = true;
                    // Cards start at x 112 and are 24 pixels apart; rows are 29 pixels apart from
                    // y 2. Row 3, card 2 lands at x 160, y 89, and its name is drawn at y 97.
                    card.xPos = 112 + i * 24;
                    card.yPos = 2 + row * 29;
                    cards[row * 5 + i] = card;
                }
            }
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            // 
            // HandRanks
            // 
            this.ClientSize = new System.Drawing.Size(234, 294);
            this.Text = "Hand Rankings";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.HandRanks_Paint);

        }
		#endregion

        private void HandRanks_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // The font and brush are made anew on each paint and disposed once every card is
            // drawn.
            Font fFont = new Font("Tahoma", 8, FontStyle.Bold);
            SolidBrush drawBrush = new SolidBrush(Color.Black);
            for (int row = 0; row < hands.GetLength(0); row++)
            {
                e.Graphics.DrawString(hands[row, 0], fFont, drawBrush, 4, 10 + row * 29);
            }
            for (int i = 0; i < cards.Length; i++)
            {
                cards[i].DrawSmallCard(e.Graphics);
            }
            fFont.Dispose();
            drawBrush.Dispose();
        }
    }
}
