/*
 * Adds a DbMode flag, Sql or NoSql, to the DapperQ data source.
 */
namespace IxbeFen.ILibrary
{
    public class DataSource : DapperQ.Mapping.DataSource
    {
        public DbMode DbMode { get; set; }
    }
}
