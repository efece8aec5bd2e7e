using System;
using System.Collections;

namespace PokerTools
{
    public class ChipCounter
    {

        /// <summary>
        /// Makes an arrayList of Chip Possibilities given a set of chip counts and their 
        /// actual monetary values.  You also must pass in the number of chips and  the 
        /// value desired.  This function will resturn an arrayList of possible sets(In poker, 
        /// there is a minimum requirement of two chips of each color)
        /// </summary>
        public ArrayList makeChipSets(int[] counts, double[] values, int targetCount, double targetValue)
        {
            ArrayList returnset = new ArrayList(10);
            makeSets(returnset, counts, values, targetCount, targetValue, counts.Length - 1, new int[counts.Length]);
            return returnset;
        }

        /// <summary>
        /// Fills countsSoFar from the last slot down to slot 0, one slot per recursion level,
        /// reusing the same array throughout.
        /// </summary>
        private void makeSets(ArrayList sets, int[] counts, double[] values, int targetCount, double targetValue, int offset, int[] countsSoFar)
        {
            // A set is complete when under one cent of value remains and no chips remain. Every
            // slot except the last also needs at least two chips.
            if (offset == -1)
            {
                if (targetValue >= .01)
                    return;
                if (targetCount > 0)
                    return;
                for (int i = 0; i < countsSoFar.Length - 1; i++)
                {
                    if (countsSoFar[i] < 2)
                        return;
                }
                // The array is cloned because later branches overwrite countsSoFar.
                sets.Add(countsSoFar.Clone());
                return;
            }

            // Counts strictly increase toward lower slots, since each slot starts one above the
            // slot after it. The last slot starts at 1.
            int firstValue = 1;
            if (offset != counts.Length - 1)
            {
                firstValue = countsSoFar[offset + 1] + 1;
            }
            if (offset == 0)
            {
                // Slot 0 jumps straight to the count the remaining value allows, truncated. For
                // example, 2.50 left at 0.25 per chip starts at 10.
                firstValue = (int)(targetValue / values[0]);
            }
            for (int i = firstValue; i <= Math.Min(counts[offset], targetCount); i++)
            {
                // For a positive chip value, larger i only overshoots more, so the loop ends once
                // the value passes the remainder by over a cent.
                if (i * values[offset] > targetValue + .01)
                    return;
                countsSoFar[offset] = i;
                makeSets(sets, counts, values, targetCount - i, targetValue - i * values[offset], offset - 1, countsSoFar);
            }
        }

        /// <summary>
        /// Returns how many times actualCounts fits into maxCounts, taking the minimum over all
        /// slots. For example, {20,10} over {2,3} gives 3. A zero in actualCounts throws
        /// DivideByZeroException.
        /// </summary>
        public int numOfSets(int[] maxCounts, int[] actualCounts)
        {
            int returnint = int.MaxValue;
            for (int i = 0; i < maxCounts.Length; i++)
            {
                int curint = maxCounts[i] / actualCounts[i];
                if (returnint > curint)
                    returnint = curint;
            }
            return returnint;
        }
    }
}
