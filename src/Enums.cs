namespace IxbeFen.ILibrary
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum DbMode
    {
        /// <summary>
        /// 关系版数据库
        /// </summary>
        Sql = 0,
        /// <summary>
        /// 非关系版数据库
        /// </summary>
        NoSql = 1
    }
}
