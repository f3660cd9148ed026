/*
 * Declares the ring of reusable layouts that Mediator drives: Init fills it through insertNode,
 * and each new layout is kept through ConfirmAllocation.
 */
namespace OBROVEL.Core
{
    /// <summary>
    /// 暂存布局信息的循环列表的接口
    /// 将一次从列表中取出所有活动棋子都可以走动的步骤，
    /// 因此采用循环链表，可以相对固定的内存，避免频繁分配大量新的小内存。
    /// </summary>
    public interface ICircularList
    {
		Mediator mediator
		{
			set ;
		}
		void ClearAll();
		ChessStep Initialize();
		Layout AllocateLayout();
		void ConfirmAllocation();
		void insertNode();
		bool BeginProcess();
		void Stop();
    }
}
