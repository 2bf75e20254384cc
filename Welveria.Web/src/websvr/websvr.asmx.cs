/*
 * Exposes DelNews as a web method that client script can call, and it returns the ID string it
 * receives unchanged.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Services;

namespace Welveria.Web.websvr
{
    /// <summary>
    /// websvr 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class websvr : System.Web.Services.WebService
    {

        [WebMethod]
        public string DelNews(string getid)
        {
            // No records are changed here, so the caller gets back exactly the string it sent.
            return getid;
        }
    }
}
