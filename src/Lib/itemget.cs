/*
 * Extends ItemAdd with an "id" JSON field, and Main uses it as a query filter.
 */
using Obrolia.Tools.Api.Models;

using Newtonsoft.Json;

namespace Obrolia.Tools.Api.Tester.Lib;

public class ItemGet : ItemAdd, IEntityGet
{
    [JsonProperty("id")] public virtual int Id { get; set; }

}
