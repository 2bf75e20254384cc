/*
 * Shows an admin list of records, nine per page, and lets the user tick rows and gather their IDs.
 * Page_Load binds the list on every request. Rep_List_PreRender then adds client script that links
 * the header checkbox to each row checkbox. The delete button's click handler reads the ticked
 * rows and writes their IDs to the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

using Welveria.Bind;
using Welveria.Control;
using Welveria.BusFacade;

namespace Welveria.Web.Admin
{
    public class _default : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Welveria.Control.Repeater Rep_List;

        protected void Page_Load(object sender, EventArgs e)
        {            
            BindList();
        }

        protected void BindList()
        {
            Rep_List.PageSize = 9;
            Rep_List.PageLink = "default.aspx";
            // Without a page parameter the list starts at page 1. CurrentPage and PageSize must be
            // set here first, because the query below reads them.
            Rep_List.CurrentPage = Request.QueryString["page"] == null ? 1 : int.Parse(Request.QueryString["page"]);
            DataSet ds = GetListByPage.GetDataSet("qiwen", "ID,Title,ShortTitle", "", "", "", "id", Rep_List.CurrentPage, Rep_List.PageSize, 1);

            // The first table holds one row whose first cell is the total record count, which the
            // repeater uses for paging. The second table holds the rows for the current page.
            Rep_List.RecordCount = Convert.ToInt32(ds.Tables[0].Rows[0][0]);

            JRepeater.BindList(Rep_List, ds.Tables[1]);
        }

        protected void Rep_List_PreRender(object sender, EventArgs e)
        {
            if (Rep_List.Items.Count == 0) return;
            foreach (RepeaterItem ctr in Rep_List.Controls)
            {
                if (ctr.ItemType == ListItemType.Header)
                {
                    CheckBox TopCB = (CheckBox)ctr.FindControl("TopCheckBox");
                    StringBuilder script = new StringBuilder();
                    script.Append("   <script type=\"text/javascript\">    function CheckStatus() { \n");
                    script.Append("        var bAll = true; \n");
                    script.Append("        bAll = document.all('" + TopCB.ClientID + "').checked; \n");
                    // The generated function copies the header checkbox's state onto each row
                    // checkbox present at render time, so two rows produce two assignments.
                    for (int i = 0; i < Rep_List.Items.Count; i++)
                    {
                        script.Append("        document.all('" + Rep_List.Items[i].FindControl("ItemCheckBox").ClientID + "').checked = bAll; \n");
                    }
                    script.Append("    }    </script>  \n");
                    // Because the key is the fixed string CheckStatus, the script is added to the
                    // page only once.
                    ClientScript.RegisterStartupScript(this.Page.GetType(), "CheckStatus", script.ToString());

                    TopCB.Attributes.Add("onclick", "CheckStatus()");

                    return;
                }
            }
        }

        protected void btn_DelAll_Click(object sender, EventArgs e)
        {
            string getid = "";
            for (int i = 0; i < Rep_List.Items.Count; i++)
            {
                if (Rep_List.Items[i].ItemType == ListItemType.Item || Rep_List.Items[i].ItemType == ListItemType.AlternatingItem)
                {
                    CheckBox ItemCheck = (CheckBox)Rep_List.Items[i].FindControl("ItemCheckBox");
                    if (ItemCheck.Checked)
                    {
                        // Each row checkbox carries its record ID in its Text. Ticking the rows
                        // with IDs 3 and 7 gives "3,7," with a trailing comma.
                        int id = int.Parse(ItemCheck.Text);
                        getid += id + ",";
                    }
                }
            }

            Response.Write(getid);
        }
    }
}
