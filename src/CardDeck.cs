using System;

namespace PokerTools
{
	public class CardDeck
	{
		private const int NumDeckSize = 52;
		public Card[] allCards;
		private int numCardsUsed;

		public CardDeck()
		{
			// deal cards in a big array so we can keep track of them all
			int numCard = 0;
			allCards = new Card[NumDeckSize];
			for (int x = 0;x < 4;x++)
			{
				for (int y = 0;y < 13;y++)
				{
					// Suit is the outer loop, so index 0 is Ace of Clubs and index 51 is King of
					// Spades.
					allCards[numCard++] = new Card((Card.CardType)y,(Card.CardSuits)x);
				}
			}
		}

		/// <summary>
		/// Shuffle Deck
		/// </summary>
		public void Shuffle()
		{
			int a;
			int c;
			Card.CardType type;
			Card.CardSuits suit;

			Random rng = new Random();

			// Fisher-Yates shuffle. It swaps rank and suit between the existing Card objects
			// instead of moving them, so held references change identity.
			for (a=NumDeckSize-1;a>0;a--)
			{
				//swap each card with a random one at or below it
				c = rng.Next(a+1);
				type = allCards[a].cardType;
				suit = allCards[a].cardSuit;
				allCards[a].SetRankSuit(allCards[c].cardType,allCards[c].cardSuit);
				allCards[c].SetRankSuit(type,suit);
			}

			numCardsUsed = 0;
		}

		/// <summary>
		/// Deals the next card from the top of the deck
		/// </summary>
		public Card DealCard()
		{
			// Deals from the end of the array. A 53rd call without a Shuffle indexes -1 and
			// throws.
			numCardsUsed++;
			return allCards[NumDeckSize-numCardsUsed];
		}
	}
}
