/*
 * Reads the fifty example cards from a new HandRanks form, folds each row of five into per-suit
 * rank masks with AddCardToHand, and checks that Hand_5_Eval puts row r in category 9 - r with
 * each score strictly below the row before.
 */
using System;
using NUnit.Framework;

namespace PokerTools.Tests
{
    [TestFixture]
    public class HandRanksTests
    {
        [Test]
        public void ExampleHandsFallFromBestToWorst()
        {
            Card[] cards = (Card[])FormDriver.Field(new HandRanks(), "cards");
            Assert.AreEqual(50, cards.Length);
            // Starts at long.MaxValue, so row 0 has nothing to beat.
            long above = long.MaxValue;
            for (int row = 0; row < 10; row++)
            {
                int[] hand = new int[4];
                for (int i = 0; i < 5; i++)
                {
                    Assert.IsTrue(cards[row * 5 + i].shown);
                    cards[row * 5 + i].AddCardToHand(ref hand);
                }
                long score = new HandEval().Hand_5_Eval(hand);
                Assert.AreEqual(9 - row, score >> 24, "row " + row);
                Assert.Less(score, above);
                above = score;
            }
        }
    }
}
