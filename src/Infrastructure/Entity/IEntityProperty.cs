/*
 * Public contract for a property descriptor that is identified by a read-only name.
 */
namespace Fg2FontEdit.Infrastructure.Entity
{
    public interface IEntityProperty
    {
        string Name { get; }
    }
}
