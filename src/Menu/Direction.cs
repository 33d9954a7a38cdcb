/*
 * Byte-sized menu directions numbered UP 0 to RIGHT 3, plus NON as 4.
 */
using UnityEngine;

namespace Menu
{
    public enum Direction : byte
    {
        UP, DOWN, LEFT, RIGHT, NON
    }
}
