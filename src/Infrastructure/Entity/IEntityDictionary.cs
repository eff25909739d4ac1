namespace Fg2FontEdit.Infrastructure.Entity
{
    /// <summary>
    /// Marks an entity collection with key lookup; it declares no members.
    /// </summary>
    public interface IEntityDictionary
    {
    }
}
