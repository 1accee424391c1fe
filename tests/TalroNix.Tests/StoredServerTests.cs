/*
 * Checks how the app stores its single server row in SQLite. A first start on an empty data folder
 * saves the default server, and a second start on that folder reuses it. An older table without
 * the backup columns gets the backup defaults filled in and saved. Updating with an Id that has no
 * row leaves the stored row unchanged.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using TalroNix.Entities;
using TalroNix.Services;
using TalroNix.SqliteDatabaseContext;
using TalroNix.Utils;
using Xunit;

namespace TalroNix.Tests;

public class StoredServerTests
{
    private static List<Server> StoredRows()
    {
        using var dbContext = new ApplicationDbContext();
        // AsNoTracking reads the rows straight from the database without the context tracking
        // them.
        return dbContext.Servers.AsNoTracking().ToList();
    }

    [Fact]
    public void FirstStartStoresTheDefaultServerAndLaterStartsLoadIt()
    {
        // The folder is kept so that the second start finds the database of the first.
        var dataHome = Directory.CreateTempSubdirectory().FullName;

        var server = TestApp.Start(dataHome).ViewModel.Server;

        Assert.Equal(1, server.Id);
        Assert.Equal(Constants.DefaultServer.URL, server.Url);
        Assert.Equal(Constants.DefaultServer.COLOR, server.ColorServer);
        Assert.Equal(100, server.ZoomText);
        Assert.Equal(0.8f, server.MicVolume);
        Assert.Equal(Constants.DefaultServer.URL_BACKUP, server.UrlBk);
        Assert.Equal(Constants.DefaultServer.COLOR_BACKUP, server.ColorServerBk);
        Assert.False(server.RunOnBK);
        Assert.Equal(Constants.DefaultServer.URL, Assert.Single(StoredRows()).Url);

        // A second start on the same folder loads row 1 instead of adding another row.
        Assert.Equal(1, TestApp.Start(dataHome).ViewModel.Server.Id);
        Assert.Single(StoredRows());
    }

    [Fact]
    public void StoredRowWithoutBackupUrlGetsTheBackupDefaults()
    {
        var dataHome = Directory.CreateTempSubdirectory().FullName;
        // A table from before the backup system: sqlite-net adds its columns, holding NULL.
        using (var connection = new SqliteConnection($"Data Source={Path.Combine(dataHome, Constants.DbConstants.DB_FILENAME)};Pooling=False"))
        {
            connection.Open();
            using var command = connection.CreateCommand();
            // The row has no backup URL or colour; the test expects the stored zoom of 110 to
            // survive while the mic volume reads 0.8, not the stored 0.3.
            command.CommandText = "CREATE TABLE Servers (Id integer primary key autoincrement not null, Name varchar, Url varchar, ZoomText float, MicVolume float, ColorServer varchar, ViewDate bigint);"
                + "INSERT INTO Servers (Name, Url, ZoomText, MicVolume, ColorServer, ViewDate) VALUES ('Old', 'https://old.example/', 110, 0.3, '#123456', '2025-01-01 00:00:00');";
            command.ExecuteNonQuery();
        }

        var server = TestApp.Start(dataHome).ViewModel.Server;

        Assert.Equal("https://old.example/", server.Url);
        Assert.Equal(110, server.ZoomText);
        Assert.Equal(0.8f, server.MicVolume);
        Assert.Equal(Constants.DefaultServer.URL_BACKUP, server.UrlBk);
        Assert.Equal(Constants.DefaultServer.COLOR_BACKUP, server.ColorServerBk);
        var stored = Assert.Single(StoredRows());
        Assert.Equal(Constants.DefaultServer.URL_BACKUP, stored.UrlBk);
        Assert.Equal(Constants.DefaultServer.COLOR_BACKUP, stored.ColorServerBk);
    }

    [Fact]
    public async Task UpdateServerWithUnknownIdChangesNothing()
    {
        var app = TestApp.Start();
        var server = app.ViewModel.Server;

        // Id 2 has no row, since the only stored row has Id 1.
        await app.Services.GetRequiredService<IServerService>().UpdateServer(new Models.ServerModel { Id = 2, Name = "Other", Url = "https://other.example/" });

        var stored = Assert.Single(StoredRows());
        Assert.Equal(server.Id, stored.Id);
        Assert.Equal(server.Url, stored.Url);
    }
}
