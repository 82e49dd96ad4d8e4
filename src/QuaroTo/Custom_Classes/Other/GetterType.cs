namespace QuaroTo.Custom_Classes.Other
{
    /// <summary>
    /// default(GetterType) is Database, since Database holds 0.
    /// </summary>
    public enum GetterType
    {
        Database = 0,
        Machine = 1
    }
}
