/*
 * Settings looked up by name in the environment variables.
 */
namespace Obrolia.Tools.Utils.GlobalConstants;

public class BaseConstants
{
    public static string?
    GetVariable(string name) => Environment.GetEnvironmentVariable(name);
}
