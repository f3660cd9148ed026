/*
 * Defines the values shared by the move search: a callback that receives a move's new top-left
 * cell, new blank pair and move kind, a step record with the encoded layout, the moved piece's old
 * cell and move kind, and the piece and move kinds.
 */
namespace OBROVEL.Core
{
    /// <summary>
    /// 棋子走动时的回调函数
    /// </summary>
    public delegate void CallBackDelegate(int newPosition, BlankPosition newBlankPosition, MoveMethod mm);

    /// <summary>
    /// 一步走法：走动后的布局、走动的棋子位置及走动方式
    /// </summary>
    public struct ChessStep
    {
        public long layout;
        public int chessmanPosition;
        public MoveMethod moveMethod;
    }

    /// <summary>
    /// 棋子种类
    /// </summary>
    public enum ChessmanType
    {
        Blank,
        General,
        VChessman,
        HChessman,
        Solider
    }

    /// <summary>
    /// 走动方式
    /// </summary>
    public enum MoveMethod
    {
        Up,
        Down,
        Left,
        Right,
        Up2,
        Down2,
        Left2,
        Right2,
        Turning,
        Nothingness
    }
}
