/*
 * Scroll direction choices: right to left, left to right, or bouncing.
 */
namespace IntelligentPlanning.CustomControls
{
    public enum ScrollDirection
    {
        RightToLeft,
        LeftToRight,
        Bouncing
    }
}
