/*
 * Repeater that renders its items, then appends numbered page links to PageLink with a page query
 * value.
 */
using System.Web.UI;

namespace Welveria.Control
{
    public class Repeater : System.Web.UI.WebControls.Repeater
    {
        public int PageSize { get; set; }
        public string PageLink { get; set; }
        public int CurrentPage { get; set; }
        public int RecordCount { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            // Ceiling division gives the page count, so RecordCount 25 with PageSize 10 yields
            // (25+9)/10 = 3 links; PageSize must be nonzero.
            for (int i = 1; i <= (RecordCount + PageSize - 1) / PageSize; i++)
                writer.Write("<a href=\"{0}?page={1}\">{1}</a> ", PageLink, i);
        }
    }
}
