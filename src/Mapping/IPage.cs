namespace IxbeFen.ILibrary
{
    /// <summary>
    /// 分页集合派生接口
    /// </summary>
    public interface IPage
    {
        /// <summary>
        /// 页数,从第一页开始
        /// </summary>
        int PageIndex { get; set; }
        /// <summary>
        /// 每页数量
        /// </summary>
        int PageSize { get; set; }
    }
}
