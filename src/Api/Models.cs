/*
 * What the API client needs of an entity: its type, which names its route, and for the ones
 * read back, its id.
 */
namespace Obrolia.Tools.Api.Models;

public interface IEntityAdd
{
    Enum Type { get; }
}

public interface IEntityGet : IEntityAdd
{
    int Id { get; set; }
}
