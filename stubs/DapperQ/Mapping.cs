// Stand-in for the DapperQ ORM (no registry here serves it): just the two types that IxbeFen.ILibrary uses.
using System;

namespace DapperQ.Mapping
{
    /// <summary>
    /// 数据源，由使用方继承
    /// </summary>
    public class DataSource
    {
    }

    /// <summary>
    /// 标记不映射到sql列的属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ExcludeAttribute : Attribute
    {
    }
}
