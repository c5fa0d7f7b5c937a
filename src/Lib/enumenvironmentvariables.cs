/*
 * Setting keys for Constants.GetVariable, where each member's name is used as the lookup string.
 */
namespace Obrolia.Tools.Api.Tester.Lib;

public enum EnumEnvironmentVariables
{
    OBROLIA_PORT,
    OBROLIA_API_URL,
    OBROLIA_DATA_PATH,
    OBROLIA_CHUNK_PATH,
    OBROLIA_BACKUP_TEMP_PATH,
    OBROLIA_BACKUP_DATA_PATH,
    OBROLIA_BACKUP_CHUNK_PATH,
    OBROLIA_LOG_PATH,
    OBROLIA_LOG_FILE,
    OBROLIA_HEALTHCHECK_URL
}
