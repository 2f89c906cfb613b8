/*
 * Three environment types in the OAuth2 namespace, valued from zero in declared order.
 */
namespace AGInterfaces.OAuth2
{
    public enum EnvType
    {
        PROD,
        DEV,
        STG
    }
}
