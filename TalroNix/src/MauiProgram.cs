/*
 * Builds the MAUI app. It registers the object-mapping profile and the database context, and makes
 * the server service, the main view model and the main page single shared instances. It then
 * creates the SQLite database, blocking until that finishes, before building the container.
 */
using TalroNix.Commons;
using TalroNix.Services;
using TalroNix.Services.Impl;
using TalroNix.SqliteDatabaseContext;
using TalroNix.ViewModels;
using TalroNix.Views;

namespace TalroNix;

public static class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();
        builder.UseMauiApp<App>();

        builder.Services.AddAutoMapper(config => config.AddProfile<ObjectMapping>());
        builder.Services.AddDbContext<ApplicationDbContext>();
        builder.Services.AddSingleton<IServerService, ServerServiceImpl>();
        builder.Services.AddSingleton<MainViewModel>();
        builder.Services.AddSingleton<MainPage>();

        // The Servers table must exist before MainViewModel reads it.
        ApplicationDbContext.GenerateSqliteDatabase().Wait();

        return builder.Build();
    }
}
