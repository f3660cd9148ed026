namespace OBROVEL.Core
{
    /// <summary>
    /// 哈希表 interface
    /// </summary>
    public interface IHashTable
    {
        //插入布局，返回是否为新布局
        bool Insert(long layout);

        //释放内存
        void Release();
    }
}
