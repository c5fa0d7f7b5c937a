/*
 * Describes an item entity: its name, path and folder and processing flags, plus its password,
 * salt, and sizes and SHA-1 strings for its raw, compressed and cyphered forms. Four properties
 * carry explicit lowercase JSON names.
 */
using System;

using Obrolia.Tools.Api.Models;

using Newtonsoft.Json;

namespace Obrolia.Tools.Api.Tester.Lib;

public class ItemAdd : IEntityAdd
{
    [JsonProperty("name")] public virtual string Name { get; set; }

    [JsonProperty("path")] public virtual string Path { get; set; }

    [JsonProperty("isfolder")] public virtual bool IsFolder { get; set; } = false;

    [JsonProperty("isprocessed")] public virtual bool IsProcessed { get; set; } = false;

    /// <summary>
    /// Fixed to EntityType.Item and kept out of serialized JSON by JsonIgnore.
    /// </summary>
    [JsonIgnore]
    public virtual Enum Type { get { return EntityType.Item; } }

    public virtual string Password { get; set; }

    public virtual string Salt { get; set; }

    public virtual int RawSize { get; set; }

    public virtual string RawSha1 { get; set; }

    public virtual int CompressedSize { get; set; }

    public virtual string CompressedSha1 { get; set; }

    public virtual int CypheredSize { get; set; }

    public virtual string CypheredSha1 { get; set; }

}
