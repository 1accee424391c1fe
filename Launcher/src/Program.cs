/// <summary>
/// Launches TalroNix.exe from a TalroNix subfolder beside this assembly and prints the folder it
/// looks in; any failure is printed with its stack trace.
/// </summary>
class Program
{
    static void Main(string[] args)
    {
        try
        {
            string folderPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) ?? "";
            string TalroNix = "\\TalroNix\\TalroNix.exe";

            System.Console.WriteLine($"Open app TalroNix, path: {folderPath}");

            System.Diagnostics.Process.Start(folderPath + TalroNix);
        } 
        catch (System.Exception e)
        {
            System.Console.WriteLine($"Can't open app with error: {e.Message}");
            System.Console.WriteLine($"StackTrace: {e.StackTrace}");
            // Waits for Enter so the error stays readable before the console window closes.
            System.Console.ReadLine();
        }
    }
}
