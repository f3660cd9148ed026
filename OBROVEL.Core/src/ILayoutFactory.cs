namespace OBROVEL.Core
{
    /// <summary>
    /// Layout仓库 Layout 的结构工厂
    /// </summary>
    public interface ILayoutFactory
    {
		Mediator mediator
		{
			set ;
		}
        Layout Create();
    }
}
