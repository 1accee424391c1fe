// Does WinUI's part in starting TalroNix (src/WinUI), which can't run here, and prints what the screen shows.
using TalroNix;
using TalroNix.ViewModels;
using TalroNix.Views;
using WinUIHost;

Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
DispatcherProvider.SetCurrent(new ImmediateDispatcherProvider());

var mauiApp = MauiProgram.CreateMauiApp();
var app = mauiApp.Services.GetRequiredService<IApplication>();
app.CreateWindow(null);

// As AppShell makes it, and as MainPage.OnAppearing hands it the window on Windows.
var viewModel = (MainViewModel)mauiApp.Services.GetRequiredService<MainPage>().BindingContext;
viewModel.Init(new MauiWinUIWindow());

var server = viewModel.Server;
Console.WriteLine($"Server: {server.Name} (Id {server.Id})");
Console.WriteLine($"URL: {server.Url}, colour {server.ColorServer}");
Console.WriteLine($"Backup URL: {server.UrlBk}, colour {server.ColorServerBk}, on: {server.RunOnBK}");
Console.WriteLine($"Text zoom: {server.ZoomText}%");
var webView = viewModel.WebViewContent.content.FindByName<WebView>("webView");
Console.WriteLine($"Web view opens: {((UrlWebViewSource)webView.Source).Url}");
