using System.Web.UI.WebControls;

namespace CeaseFireLibrary
{
    /// <summary>
    /// Enter pressed in a control moves the focus to the next control, or clicks a button, instead
    /// of submitting the form.
    /// </summary>
    public static class EnterKeyHelper
    {
        private static string OnEnter(string clientID, string action)
        {
            return "if(event.keyCode==13){document.getElementById('" + clientID + "')." + action + "();return false;}";
        }

        public static void AddAttributesTxtBoxToTxtBox(TextBox from, TextBox to)
        {
            from.Attributes["onkeydown"] = OnEnter(to.ClientID, "focus");
        }

        public static void AddAttributesTxtBoxToButton(TextBox from, Button to)
        {
            from.Attributes["onkeydown"] = OnEnter(to.ClientID, "click");
        }

        public static void AddAttributesTxtBoxToChkBox(TextBox from, CheckBox to)
        {
            from.Attributes["onkeydown"] = OnEnter(to.ClientID, "focus");
        }

        public static void AddAttributesChkBoxToButton(CheckBox from, Button to)
        {
            from.InputAttributes["onkeydown"] = OnEnter(to.ClientID, "click");
        }
    }
}
