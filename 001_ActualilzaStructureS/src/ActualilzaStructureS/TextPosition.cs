/*
 * Positions where the progress bar can show its value; this form uses Right.
 */
namespace ActualilzaStructureS
{
    public enum TextPosition
    {
        Left,
        Right,
        Center,
        Sliding,
        None
    }
}
