/*
 * Names the two database kinds that SetDatabaseDetails accepts as its first argument.
 */
namespace SAP.Inventory.Application
{
    public enum DataSourceType
    {
        SapHana,
        MsSql
    }
}
