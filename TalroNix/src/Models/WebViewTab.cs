using TalroNix.Views;
using Microsoft.Maui.Controls;

namespace TalroNix.Models
{
    /// <summary>
    /// Links an open web view tab to the server it shows by index and server id.
    /// </summary>
    public class WebViewTab
    {
        public int index { get; set; }
        public int serverId { get; set; }
        public WebViewContent content { get; set; }
    }
}
