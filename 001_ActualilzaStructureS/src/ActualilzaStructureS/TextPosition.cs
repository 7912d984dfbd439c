using Newtonsoft.Json;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace ActualilzaStructureS
{
    public enum TextPosition
    {
        Left,
        Right,
        Center,
        Sliding,
        None
    }
}
