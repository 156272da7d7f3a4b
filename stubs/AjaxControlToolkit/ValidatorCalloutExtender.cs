// Stand-in for the AjaxControlToolkit library, which no package registry here serves: only the
// ValidatorCalloutExtender that the pages declare. It renders nothing, so the validator it targets
// shows its own message instead of a callout.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class ValidatorCalloutExtender : Control
    {
        public string TargetControlID { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }
}
