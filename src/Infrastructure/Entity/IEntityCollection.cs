namespace Fg2FontEdit.Infrastructure.Entity
{
    /// <summary>
    /// Marks an entity collection; nothing calls a member through it, so it declares none.
    /// </summary>
    public interface IEntityCollection
    {
    }
}
