using System.Linq;
using System.Text;

namespace EvmeRa
{
    /// <summary>A string as it stands in the replay: its raw bytes (with the terminating 0 when it had one) and its text.</summary>
    public class StringData
    {
        public byte[] content { get; private set; }
        public string text { get; private set; }

        public StringData(string text)
        {
            content = Encoding.UTF8.GetBytes(text ?? string.Empty);
            this.text = text;
        }

        internal StringData(byte[] content)
        {
            this.content = content;
            text = Encoding.UTF8.GetString(content, 0, IsTerminated ? content.Length - 1 : content.Length);
        }

        private bool IsTerminated => content.Length > 0 && content[content.Length - 1] == 0;

        public void UpdateText(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
            content = IsTerminated ? bytes.Concat(new byte[] { 0 }).ToArray() : bytes;
            this.text = text;
        }
    }
}
