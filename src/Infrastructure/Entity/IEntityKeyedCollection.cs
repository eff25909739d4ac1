namespace Fg2FontEdit.Infrastructure.Entity
{
    /// <summary>
    /// Marks an entity collection keyed by its items; it declares no members.
    /// </summary>
    public interface IEntityKeyedCollection
    {
    }
}
