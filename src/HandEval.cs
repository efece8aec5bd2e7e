using System;

namespace PokerTools
{
    public class HandEval
    {
        /// <summary>
        /// Scores five cards given as one 13-bit rank mask a suit, as Card.AddCardToHand sets them
        /// (bit 0 the ace, bit 12 the king).  The category stands from bit 24 up: 0 high card, 1 pair,
        /// 2 two pair, 3 three of a kind, 4 straight, 5 flush, 6 full house, 7 four of a kind,
        /// 8 straight flush, 9 royal flush.  Below it come the ranks that decide between two hands
        /// of one category, most important first, four bits each from bit 16 down, 2 to 14 (ace high).
        /// </summary>
        public long Hand_5_Eval(int[] card)
        {
            int[] count = new int[15];
            bool flush = false;
            for (int suit = 0; suit < card.Length; suit++)
            {
                int inSuit = 0;
                for (int bit = 0; bit < 13; bit++)
                {
                    if ((card[suit] & (1 << bit)) != 0)
                    {
                        count[bit == 0 ? 14 : bit + 1]++;
                        inSuit++;
                    }
                }
                if (inSuit == 5)
                    flush = true;
            }

            // larger groups first, and the higher rank first within groups of one size
            long ranks = 0;
            int shift = 16;
            int most = 0;
            int pairs = 0;
            int high = 0;
            int low = 0;
            for (int size = 4; size >= 1; size--)
            {
                for (int rank = 14; rank >= 2; rank--)
                {
                    if (count[rank] != size)
                        continue;
                    ranks |= (long)rank << shift;
                    shift -= 4;
                    most = Math.Max(most, size);
                    if (size == 2)
                        pairs++;
                    if (high == 0)
                        high = rank;
                    low = rank;
                }
            }

            bool straight = false;
            if (shift < 0)
            {
                // five different ranks: in a row, or A-2-3-4-5 where the ace counts low
                if (high - low == 4)
                    straight = true;
                else if (high == 14 && ((ranks >> 12) & 0xF) == 5)
                {
                    straight = true;
                    high = 5;
                }
                if (straight)
                    ranks = (long)high << 16;
            }

            int category = 0;
            if (straight && flush)
                category = (high == 14) ? 9 : 8;
            else if (most == 4)
                category = 7;
            else if (most == 3 && pairs == 1)
                category = 6;
            else if (flush)
                category = 5;
            else if (straight)
                category = 4;
            else if (most == 3)
                category = 3;
            else
                category = pairs;
            return ((long)category << 24) | ranks;
        }
    }
}
