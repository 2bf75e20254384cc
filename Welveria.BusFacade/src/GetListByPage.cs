/*
 * Runs a paged query: packs the table, column list, filter, grouping, ordering, key column and
 * page settings into nine SQL parameters and calls the GetListByPage stored procedure through
 * DBHelper. It returns the DataSet that call produces.
 */
using System.Data;
using System.Data.SqlClient;

namespace Welveria.BusFacade
{
    public static class GetListByPage
    {

        public static DataSet GetDataSet(string Table, string Field, string Where, string GroupBy, string OrderBy, string PrimaryKeyField, int PageIndex, int PageSize, int IsCount)
        {

            SqlParameter[] pr = new SqlParameter[9];

            pr[0] = new SqlParameter("@Table", SqlDbType.VarChar, 500);
            pr[0].Value = Table;

            pr[1] = new SqlParameter("@Field", SqlDbType.VarChar, 500);
            pr[1].Value = Field;

            pr[2] = new SqlParameter("@Where", SqlDbType.VarChar, 500);
            pr[2].Value = Where;

            pr[3] = new SqlParameter("@GroupBy", SqlDbType.VarChar, 500);
            pr[3].Value = GroupBy;

            pr[4] = new SqlParameter("@OrderBy", SqlDbType.VarChar, 500);
            pr[4].Value = OrderBy;

            // The key column name gets a 50-character size, unlike the 500 used for the text
            // parameters above.
            pr[5] = new SqlParameter("@PrimaryKeyField", SqlDbType.VarChar, 50);
            pr[5].Value = PrimaryKeyField;

            pr[6] = new SqlParameter("@PageIndex", SqlDbType.Int);
            pr[6].Value = PageIndex;

            pr[7] = new SqlParameter("@PageSize", SqlDbType.Int);
            pr[7].Value = PageSize;

            // IsCount goes to the procedure as a plain int and is not interpreted here.
            pr[8] = new SqlParameter("@IsCount", SqlDbType.Int);
            pr[8].Value = IsCount;

            // The parameter names above carry their @ prefixes and must match the procedure's
            // declared parameters.
            return Welveria.Data.DBHelper.ExecStoreDataSet("GetListByPage", pr);

        }
    }
}
