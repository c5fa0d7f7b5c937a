/*
 * Entity kinds; ItemAdd.Type reports Item from this list.
 */
using Obrolia.Tools.Api.Models;

using Newtonsoft.Json;


namespace Obrolia.Tools.Api.Tester.Lib;

public enum EntityType
{
    Item,
    Chunk,
    ChunkTarget,
    Repository,
    Device,
    User,
    Service,
    MyResponse
}
