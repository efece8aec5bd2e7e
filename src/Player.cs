/*
 * An empty public class with no fields or methods.
 */
using System;

namespace PokerTools
{
    public class Player
    {
    }
}
