using System.Web.UI;

namespace CeaseFireLibrary
{
    /// <summary>
    /// The message line of a page: Show makes it visible with the text, green for success and red
    /// otherwise.
    /// </summary>
    public class Message : Control
    {
        public enum MessageType { Success, Failure, Error }

        private MessageType type;
        private string text;

        public void Show(MessageType messageType, string messageText)
        {
            type = messageType;
            text = messageText;
            Visible = true;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "message " + type.ToString().ToLower());
            writer.AddStyleAttribute(HtmlTextWriterStyle.Color, type == MessageType.Success ? "green" : "red");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.WriteEncodedText(text ?? string.Empty);
            writer.RenderEndTag();
        }
    }
}
