using System;
using System.Windows.Forms;
using NUnit.Framework;

namespace PokerTools.Tests
{
    [TestFixture]
    public class VideoPokerTests
    {
        // "10h Jd ...": each card is its rank, as Card.GetType reads it, and its suit's initial
        public static long Score(string hand)
        {
            int[] card = new int[4];
            foreach (string c in hand.Split(' '))
            {
                new Card(c, (Card.CardSuits)"cdhs".IndexOf(c[c.Length - 1]), 0).AddCardToHand(ref card);
            }
            return new HandEval().Hand_5_Eval(card);
        }

        [Test]
        public void DealHoldDrawAndPay()
        {
            VideoPokerTable table = new VideoPokerTable();
            Label total = (Label)FormDriver.Field(table, "lblTotal");
            Button deal = (Button)FormDriver.Field(table, "btnDeal");
            table.DealCards();
            Assert.AreEqual("$195", total.Text);
            Assert.AreEqual("Draw", deal.Text);
            FormDriver.Call(table, "timer1_Tick", null, EventArgs.Empty);
            Assert.IsTrue(table.mCard[0].shown && !table.mCard[1].shown);

            // Hold the first card with a click, and stack the cards that the draw deals next
            // (allCards[46] down) into four of a kind with it.
            Card held = table.mCard[0];
            FormDriver.Call(table, "VideoPokerTable_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, held.xPos + 5, held.yPos + 5, 0));
            Assert.IsTrue(held.hold);
            Card[] deck = ((CardDeck)FormDriver.Field(table, "deck")).allCards;
            for (int i = 0; i < 3; i++)
            {
                deck[46 - i].SetRankSuit(held.cardType, (Card.CardSuits)(((int)held.cardSuit + 1 + i) % 4));
            }
            deck[43].SetRankSuit((Card.CardType)(((int)held.cardType + 1) % 13), held.cardSuit);

            FormDriver.Call(table, "btnDeal_Click", null, EventArgs.Empty);
            Assert.AreSame(held, table.mCard[0]);
            Assert.AreEqual("Deal", deal.Text);
            Assert.AreEqual("Four of a kind Win  $125", ((Label)FormDriver.Field(table, "lblWin")).Text);
            Assert.AreEqual("$320", total.Text);

            FormDriver.Call(table, "btnDeal_Click", null, EventArgs.Empty);
            Assert.AreEqual("$315", total.Text);
            FormDriver.Call(table, "btnAdd_Click", null, EventArgs.Empty);
            Assert.AreEqual("$515", total.Text);
        }

        // A fair shuffle leaves about one card in 52 where it was; 52 random swaps left about seven.
        [Test]
        public void ShuffleMovesNearlyEveryCard()
        {
            CardDeck deck = new CardDeck();
            int stayed = 0;
            for (int n = 0; n < 100; n++)
            {
                string[] before = new string[52];
                for (int i = 0; i < 52; i++)
                    before[i] = deck.allCards[i].cardType + " " + deck.allCards[i].cardSuit;
                deck.Shuffle();
                for (int i = 0; i < 52; i++)
                    if (before[i] == deck.allCards[i].cardType + " " + deck.allCards[i].cardSuit)
                        stayed++;
            }
            Assert.Less(stayed, 300);
        }

        // Each category is scored by HandRanksTests; these are the ranks within one.
        [Test]
        public void RanksDecideWithinACategory()
        {
            // Jacks or better: a pair of jacks reaches the payout threshold, a pair of tens does not.
            Assert.GreaterOrEqual(Score("Jc Jd 2h 3s 4c"), 0x010B0000);
            Assert.Less(Score("10c 10d Ah Ks Qc"), 0x010B0000);
            // A-2-3-4-5 is a five-high straight, below six-high; suited, it is no royal flush.
            Assert.AreEqual(0x04050000, Score("Ac 2d 3h 4s 5c"));
            Assert.Less(Score("Ac 2d 3h 4s 5c"), Score("2c 3d 4h 5s 6c"));
            Assert.AreEqual(0x08050000, Score("Ah 2h 3h 4h 5h"));
            // The kicker decides between equal pairs; pairs and threes rank before kickers.
            Assert.Greater(Score("Kc Kd 9h 5s 2c"), Score("Kh Ks 8c 7d 6h"));
            Assert.Greater(Score("Qc Qd 3h 3s 2c"), Score("Jc Jd 10h 10s Ac"));
            Assert.Greater(Score("4c 4d 4h 2s 2c"), Score("3c 3d 3h As Ac"));
        }
    }
}
