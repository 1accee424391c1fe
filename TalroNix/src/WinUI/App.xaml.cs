/*
 * Starts the Windows app and checks for the WebView2 runtime during construction. If asking for
 * the installed browser version throws, a Yes/No box offers to install the runtime. On Yes, the
 * installer is downloaded to the startup folder and run to completion, then the user is told to
 * reopen the app and the app exits. When the check succeeds, or on No, startup goes on through
 * MauiProgram.CreateMauiApp.
 */
using TalroNix.Utils;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.UI.Xaml;
using System.Diagnostics;
using System.Windows.Forms;

namespace TalroNix.WinUI;

/// <summary>
/// Provides application-specific behavior to supplement the default Application class.
/// </summary>
public partial class App : MauiWinUIApplication
{
    /// <summary>
    /// Initializes the singleton application object.  This is the first line of authored code
    /// executed, and as such is the logical equivalent of main() or WinMain().
    /// </summary>
    public App()
    {
        this.InitializeComponent();

        try
        {
            // The returned version string is discarded and only a thrown exception matters. Any
            // exception type, not just a missing runtime, leads to the install prompt.
            Microsoft.Web.WebView2.Core.CoreWebView2Environment.GetAvailableBrowserVersionString();
        }
        catch (Exception)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                if (System.Windows.Forms.MessageBox.Show(Constants.MESSAGE_CONFIRM_DOWNLOAD_WEBVIEW2, Constants.MessageBoxTitles.CONFIRM, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    await DownloadWebview2RuntimeAsync();

                    System.Windows.Forms.MessageBox.Show(Constants.MESSAGE_REOPEN_APPLICATION, Constants.MessageBoxTitles.INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Reached only after the installer process has finished, because
                    // ExecuteDownloadedFile waits for it to exit.
                    Microsoft.UI.Xaml.Application.Current.Exit();
                }
            });
        }
    }

    protected override MauiApp CreateMauiApp() => MauiProgram.CreateMauiApp();
    private async Task DownloadWebview2RuntimeAsync()
    {
        // Saved next to the executable under a fixed name. FileMode.Create below overwrites any
        // earlier copy.
        string MicrosoftEdgeWebview2Setup = Path.Combine(System.Windows.Forms.Application.StartupPath, Constants.NAME_FILE_SETUP_WEBVIEW2);

        using (HttpClient client = new HttpClient())
        {
            var response = await client.GetAsync(Constants.URL_DOWNLOAD_WEBVIEW2);

            // A non-success HTTP status throws here, before any file is created.
            response.EnsureSuccessStatusCode();

            using (var fileExe = new FileStream(MicrosoftEdgeWebview2Setup, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                await response.Content.CopyToAsync(fileExe);
            }

            ExecuteDownloadedFile(MicrosoftEdgeWebview2Setup);
        }
    }
    private void ExecuteDownloadedFile(string filePath)
    {
        Process process = Process.Start(filePath);
        // Blocks the calling thread until the installer closes, so the reopen message and exit
        // come only afterwards.
        process.WaitForExit();
    }

}
