using DapperQ.Mapping;

namespace IxbeFen.ILibrary
{
    public class DataSource : global::DapperQ.Mapping.DataSource
    {
        public DbMode DbMode { get; set; }
    }
}
