/*
 * Represents one playing card: its rank and suit, its face image, its position and hold flag, and
 * how it draws itself. SetRankSuit is the one place rank and suit change; it also reloads the face
 * image and derives cardSpacing from cardSize. cardSize should therefore be set before SetRankSuit
 * and before drawing. DrawCard chooses the full-size bitmap or a cell of the small-card sheet
 * based on the drawing width. Resources looks up images by name from one shared ResourceManager.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;

namespace PokerTools
{
	public class Card
	{
        #region Small Card stuff
        /// <summary>
        /// Size of one cell in the "SmallCards" sheet; DrawSmallCard multiplies rank and suit by
        /// these to find a card's cell.
        /// </summary>
        public int smallWidth = 22;
        public int smallHeight = 30;
        /// <summary>
        /// When true, both draw methods write "HOLD" just below the card.
        /// </summary>
        public bool hold;

        #endregion

		/// <summary>
		/// Ordinals run from Ace = 0 to King = 12 and are used for the image id, the sheet column
		/// and the bit position in AddCardToHand.
		/// </summary>
		public enum CardType
		{
			Ace, Two, Three, Four, Five, Six, Seven, Eight, Nine, Ten,Jack, Queen, King
		};

		/// <summary>
		/// Ordinals Clubs = 0 to Spades = 3 give the image id block, the sheet row and the mask
		/// index in AddCardToHand.
		/// </summary>
		public enum CardSuits
		{
            Clubs,Diamonds,Hearts,Spades
		};

		public CardType cardType;
		public CardSuits cardSuit;

		/// <summary>
		/// Set only by SetRankSuit, so it stays null after the parameterless constructor until
		/// SetRankSuit is called.
		/// </summary>
		private Image image; // handle for current image

		public int xPos; // Used by calling program to move / remember cards
		public int yPos;
		public int nColor;
		public bool shown; // Used by calling program when drawing
        public SizeF cardSpacing;
        public SizeF cardSize;
      
		/// <summary>
		/// Leaves rank and suit at Ace of Clubs without loading an image.
		/// </summary>
		public Card()
		{
			xPos = 0;
			yPos = 0;
			nColor = 0;
		}
        
		public Card(CardType type,CardSuits suit)
		{
			SetRankSuit(type,suit);
			xPos = 0;
			yPos = 0;
			nColor = 0;
		}

		/// <summary>
		/// Parses only the first character of sType, as GetType does, so "10" becomes Ten through
		/// its '1'.
		/// </summary>
		public Card(string sType,CardSuits suit, int color)
		{
			SetRankSuit(GetType(sType),suit);
			nColor = color;
			shown = false;
		}

		// Called to set the card value
		public void SetRankSuit(CardType type,CardSuits suit)
		{
			cardSuit = suit;
			cardType = type;
			// Ids run 1 to 52 in suit blocks of 13; for example the Queen of Hearts gives 2 * 13 +
			// 11 + 1 = 38.
			int imageId = (int)suit * 13 + (int)cardType + 1;
			image = Resources.GetImage(imageId);
            // Uses cardSize at the time of the call; if cardSize is still zero, cardSpacing stays
            // zero.
            cardSpacing.Width = cardSize.Width / 5;
            cardSpacing.Height = cardSize.Height / 7;
		}

		/// <summary>
		/// Lowercase letters and unlisted characters fall back to Ace, and an empty string throws
		/// IndexOutOfRangeException.
		/// </summary>
		public CardType GetType(string sType)
		{
			CardType type = CardType.Ace;

			switch (sType[0])
			{
				case 'A' : type = CardType.Ace; break;		      
				case '2' : type = CardType.Two; break;
				case '3' : type = CardType.Three; break;
				case '4' : type = CardType.Four; break;
				case '5' : type = CardType.Five; break;
				case '6' : type = CardType.Six; break;
				case '7' : type = CardType.Seven; break;
				case '8' : type = CardType.Eight; break;
				case '9' : type = CardType.Nine; break;
				case '1' : type = CardType.Ten; break;
				case 'J' : type = CardType.Jack; break;
				case 'Q' : type = CardType.Queen; break;
				case 'K' : type = CardType.King; break;
			}

			return type;
		}

        public void DrawCard(Graphics drawingSurface)
        {
            DrawCard(drawingSurface, (int)cardSize.Width, (int)cardSize.Height);
        }

        public void DrawCard(Graphics drawingSurface, int w, int h)
        {
            // The cutoff is 2.5 * 22 = 55 pixels: width 54 draws from the small sheet, 55 draws
            // the full image.
            if (w < 2.5 * smallWidth)
            {
                DrawSmallCard(drawingSurface, w, h);
            }
            else
            {
                DrawBigCard(drawingSurface, w, h);
            }
        }

        // Draws the card at the card's current location
        public void DrawBigCard(Graphics drawingSurface)
        {
            // Passing -1 makes the other overload fall back to cardSize for both dimensions.
            DrawBigCard(drawingSurface, -1, -1);
        }

		// Draws the card at the card's current location
        public void DrawBigCard(Graphics drawingSurface, int w, int h)
		{
			// if we're not shown draw the cardback
			Image pic;

			int x = 0;
			int y = 0;
			const GraphicsUnit units = GraphicsUnit.Pixel;

			ImageAttributes attributes = new ImageAttributes();

			if (!shown)
				pic = Resources.GetImage("backside.bmp");
			else
				pic = this.image;

            if (w < 0)
                w = (int)cardSize.Width;
            if (h < 0)
                h = (int)cardSize.Height;

			Rectangle rect = new Rectangle(xPos,yPos,w,h);
			// Scales the whole source bitmap, either the face or the back, into the target
			// rectangle.
			drawingSurface.DrawImage(pic,rect,x,y,pic.Width,pic.Height,units,attributes); 

            // Draw the HOLD if nec
            Font fFont = new Font("Courier New",8,FontStyle.Bold);
                SolidBrush drawBrush = new SolidBrush(Color.Black);
                SizeF sizef = drawingSurface.MeasureString("HOLD",fFont);
                // Centres the label on cardSize.Width rather than on w and never lets it start
                // left of the card; it is drawn at yPos + h, just under the card.
                x = (int)(xPos + cardSize.Width / 2 - sizef.Width / 2);
                if (x < xPos)
                    x = xPos;

                if (hold)
                    drawingSurface.DrawString("HOLD",fFont,drawBrush,x,yPos+h);
                else
                    drawingSurface.DrawString("     ",fFont,drawBrush,x,yPos+h);
                fFont.Dispose();
                drawBrush.Dispose();
                attributes.Dispose();
        }

        // Draws the card at the card's current location
        public void DrawSmallCard(Graphics drawingSurface)
        {
            DrawSmallCard(drawingSurface,smallWidth+1, smallHeight+1);
        }

		// Draws the card at the card's current location
        public void DrawSmallCard(Graphics drawingSurface, int w, int h)
		{
			// if we're not shown draw the cardback
			Image pic;
			int y, x;
			const GraphicsUnit units = GraphicsUnit.Pixel;

			ImageAttributes attributes = new ImageAttributes();
            Rectangle rect = new Rectangle(xPos,yPos,w,h);
		
			// Picks the sheet cell by column = rank and row = suit; the Queen of Hearts starts at
			// 11 * 22 = 242, 2 * 30 = 60.
			x =  (int)cardType * smallWidth;
			y = (int)cardSuit * smallHeight;

			if (!shown)
			{
				pic = Resources.GetImage("backside.bmp");
				// A face-down card shows the top-left cell-sized region of the back image.
				x = 0;
				y = 0;
			}
			else
			{
				pic = Resources.GetImage("SmallCards");
			}

			// The source region is one pixel larger than a cell in each direction, 23 by 31, and
			// is scaled to w by h.
			drawingSurface.DrawImage(pic,rect,x,y, smallWidth+1, smallHeight+1,units,attributes); 

            Font fFont = new Font("Courier New",8,FontStyle.Bold);
            SolidBrush drawBrush = new SolidBrush(Color.Black);
            SizeF sizef = drawingSurface.MeasureString("HOLD", fFont);
            x = (int)(xPos + cardSize.Width / 2 - sizef.Width / 2);
            if (x < xPos)
                x = xPos;

            if (hold)
                drawingSurface.DrawString("HOLD", fFont, drawBrush, x, yPos + h);
            else
                drawingSurface.DrawString("    ", fFont, drawBrush, x, yPos + h);
            fFont.Dispose();
            drawBrush.Dispose();
            attributes.Dispose();
        }

		/// <summary>
		/// Edges are excluded: a point exactly on xPos or yPos is outside the card.
		/// </summary>
		public bool InBounds(int x,int y)
		{	
			if 	(x > xPos && 
				x < (xPos + cardSize.Width)   &&
				y > yPos && 
				y < (yPos + cardSize.Height)  )
				return true;
			else
				return false;
		}

		// Sets this card's rank bit in its suit's mask, for HandEval
		public void AddCardToHand(ref int[] card)
		{
			// The caller's array holds one 13-bit rank mask per suit and needs at least four
			// entries; the King of Spades sets bit 12 (4096) in card[3].
			card[(int)cardSuit] |= 1 << (int)cardType;
		}
	}

    /// <remarks>
    /// Looks up the card images held in the assembly's resources.
    /// </remarks>
    internal abstract class Resources
    {

        /// <summary>
        /// Created once for the class, and reads the "PokerTools.CardImages" resources embedded in
        /// this assembly.
        /// </summary>
        static System.Resources.ResourceManager images = new System.Resources.ResourceManager("PokerTools.CardImages", System.Reflection.Assembly.GetExecutingAssembly());
            
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        public static System.Resources.ResourceManager Images
        {
            get
            {
                return images;
            }
        }

        public static System.Drawing.Image GetImage(int imageId)
        {
            // Numeric ids are turned into invariant-culture names such as "38";
            // ResourceManager.GetObject returns null for a missing name, so the cast then yields
            // null.
            return (System.Drawing.Image)Images.GetObject(imageId.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
        }

        public static System.Drawing.Image GetImage(string imageId)
        {
            return (System.Drawing.Image)Images.GetObject(imageId, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
