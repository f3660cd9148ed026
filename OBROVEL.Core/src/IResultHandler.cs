/*
 * Receives the traced solution steps and step-count updates forwarded by Mediator.
 */
namespace OBROVEL.Core
{
    /// <summary>
    /// 结果处理接口
    /// </summary>
    public interface IResultHandler
    {
        void HandleResult(ChessStep[] steps);
        void HandleInfo(int currentStep);
    }
}
