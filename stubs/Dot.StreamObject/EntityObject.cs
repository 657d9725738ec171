// Stand-in for the outside ORM Dot.StreamObject: a small working replacement over SQLite (Mono.Data.Sqlite).
namespace Dot.StreamObject
{
    public class EntityObject
    {
        public bool Verified { get; set; }
    }
}
