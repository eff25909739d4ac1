/*
 * Declares an internal contract for anything identified by a read-only name.
 */
namespace Fg2FontEdit.Infrastructure.Entity
{
    internal interface IEntityField
    {
        string Name { get; }
    }
}
