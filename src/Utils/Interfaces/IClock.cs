/*
 * The clock that the host registers; nothing in this program reads it yet.
 */
namespace Obrolia.Tools.Utils.Interfaces;

public interface IClock { }
