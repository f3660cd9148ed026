/*
 * Stores each new step that Mediator accepts; TraceResult returns the step sequence for a solving
 * step.
 */
namespace OBROVEL.Core
{
    /// <summary>
    /// 多叉树形的树状列表（按照广度优先原则）
    /// </summary>
    public interface ITreeList
    {
        void ClearAll();

        void insertNode(ChessStep newitem);
        void MoveCurrentToNext();
        ChessStep[] TraceResult(ChessStep chessStep);
    }
}
