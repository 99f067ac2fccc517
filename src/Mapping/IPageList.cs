using System.Collections.Generic;

namespace IxbeFen.ILibrary
{
    /// <summary>
    /// 分页集合抽象类，有页数、每页数量、总数据量、总页数及分页后得到的数据
    /// </summary>
    public interface IPageList<T> : IPage
    {
        /// <summary>
        /// 总数据量
        /// </summary>
        int TotalCount { get; set; }
        /// <summary>
        /// 总页数
        /// </summary>
        int TotalPages { get; set; }

        /// <summary>
        /// Read-only. Since PageIndex starts at 1, page 1 has no previous page.
        /// </summary>
        bool HasPreviousPage { get; }

        bool HasNextPage { get; }

        /// <summary>
        /// 分页查询到的数据
        /// </summary>
        List<T> Rows { get; set; }
    }
}
