/*
 * Plain holder for the title and message text of a confirmation dialog.
 */
namespace TalroNix.Models
{
    public class ConfirmModel
    {
        public string Title { get; set; }
        public string Message { get; set; }

    }
}
