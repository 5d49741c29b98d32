namespace GBasic.GDeclaration
{
    /// <summary>
    /// How serious an error held by GError is (the programs name it in two styles).
    /// </summary>
    public enum EErrorLevel
    {
        ELMinor = 1,
        Real = 2,
        ELEVEL_ERROR = Real,
    }

    /// <summary>
    /// The kind of database server a DSN names; it decides the SQL dialect GMDB speaks.
    /// </summary>
    public enum EDBDriverType
    {
        Access,
        Sql2005,
        PostgreSql,
    }
}
