/*
 * Names four movement directions, numbered LEFT 0 through DOWN 3.
 */
namespace HowToPlay
{
    public enum MoveDirection
    {
        LEFT,RIGHT,UP,DOWN
    }
}
