/*
 * Runs a named stored procedure on the connection string keyed "Welveria" and returns all its
 * result sets in one DataSet.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace Welveria.Data
{
    public static class DBHelper
    {
        public static DataSet ExecStoreDataSet(string procName, SqlParameter[] parameters)
        {
            using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["Welveria"].ConnectionString))
            using (SqlCommand cmd = new SqlCommand(procName, conn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddRange(parameters);
                DataSet ds = new DataSet();
                // Fill opens the closed connection itself and closes it afterwards, adding one
                // table per result set.
                new SqlDataAdapter(cmd).Fill(ds);
                return ds;
            }
        }
    }
}
