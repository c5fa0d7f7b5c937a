/*
 * Lets callers look up settings by enum member instead of by a raw string name.
 */
using System;

using Obrolia.Tools.Api.Models;

using GlobalConstants = Obrolia.Tools.Utils.GlobalConstants;

namespace Obrolia.Tools.Api.Tester.Lib;

public class Constants : GlobalConstants.BaseConstants
{
    public const string AppName = "my_watcher_data";

    public static string
    GetVariable(EnumEnvironmentVariables key)
    {
        // Enum.GetName turns a member such as OBROLIA_PORT into the string "OBROLIA_PORT", which
        // is then passed to the string-keyed GetVariable inherited from the base class.
        return GetVariable(Enum.GetName(typeof(EnumEnvironmentVariables), key));
    }
}
