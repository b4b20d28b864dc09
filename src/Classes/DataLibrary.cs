using System.Data;
using NsCAPDAL;

/// <summary>
/// Runs the screens' own SQL on the college's server (connection string CAPCon). Arguments: parameter name, value pairs.
/// </summary>
public static class DataLibrary
{
    // "" on success, the error text otherwise.
    public static string Execute(string sql, params object[] args)
    {
        return DataAccess.Execute(sql, args);
    }

    public static DataSet GetDataSet(string sql, params object[] args)
    {
        return DataAccess.GetDataSet(sql, args);
    }

    public static object GetValue(string sql, params object[] args)
    {
        return DataAccess.GetValue(sql, args);
    }
}
