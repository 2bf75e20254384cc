/*
 * Binds a DataTable to a Repeater, so each row is rendered through the repeater's templates.
 */
using System.Data;
using System.Web.UI.WebControls;

namespace Welveria.Bind
{
    public static class JRepeater
    {
        public static void BindList(Repeater repeater, DataTable table)
        {
            repeater.DataSource = table;
            repeater.DataBind();
        }
    }
}
