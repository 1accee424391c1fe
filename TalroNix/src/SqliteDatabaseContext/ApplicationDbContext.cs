using TalroNix.Entities;
using static TalroNix.Utils.Constants;
using Microsoft.EntityFrameworkCore;
using SQLite;

namespace TalroNix.SqliteDatabaseContext;

/// <summary>
/// La classe DbContext de la database.
/// </summary>
public class ApplicationDbContext : DbContext
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ApplicationDbContext"/> class.
    /// </summary>
    public ApplicationDbContext()
    {

    }

    /// <summary>
    /// Crée la table des serveurs dans la database SQLite.
    /// </summary>
    public static async Task GenerateSqliteDatabase()
    {
        var asyncConnection = new SQLiteAsyncConnection(DbConstants.DATABASE_PATH);

        await asyncConnection.CreateTableAsync<Server>();
    }

    /// <summary>
    /// Configures options of DbContext.
    /// </summary>
    /// <param name="optionsBuilder">Une instance de <see cref="DbContextOptionsBuilder"/>.</param>
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // Both this context and the sqlite-net connection open the same file. The "Servers" table
        // name matches the DbSet name used here.
        optionsBuilder.UseSqlite("Data Source=" + DbConstants.DATABASE_PATH);
    }

    /// <summary>
    /// Obtient ou définit la collection des serveurs.
    /// </summary>
    public DbSet<Server> Servers { get; set; }
}
