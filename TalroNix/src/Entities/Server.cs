using SQLite;

namespace TalroNix.Entities;

/// <summary>
/// Représente la table Servers de la database.
/// </summary>
[Table("Servers")]
public class Server
{
    /// <summary>
    /// Obtient ou définit la valeur qui identifie un serveur.
    /// </summary>
    [AutoIncrement, PrimaryKey]
    public int Id { get; set; }

    /// <summary>
    /// Obtient ou définit la valeur qui représente le nom d'un serveur.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Obtient ou définit la valeur qui représente l'url d'un serveur.
    /// </summary>
    public string Url { get; set; }

    /// <summary>
    /// Obtient ou définit la taille du text d'un serveur.
    /// </summary>
    public double ZoomText { get; set; }

    /// <summary>
    /// Obtient ou définit le volume à appliqué sur le serveur.
    /// </summary>
    public float? MicVolume { get; set; }

    /// <summary>
    /// Obtient ou définit la couleur du serveur.
    /// </summary>
    public string ColorServer { get; set; }

    /// <summary>
    /// Obtient ou définit la date.
    /// </summary>
    public DateTime ViewDate { get; set; }

    /// <summary>
    /// Obtient ou définit l'url de secours d'un serveur.
    /// </summary>
    public string UrlBk { get; set; }

    /// <summary>
    /// Obtient ou définit la couleur de secours du serveur.
    /// </summary>
    public string ColorServerBk { get; set; }

    /// <summary>
    /// Obtient ou définit la valeur si l'URL de secours peut se lancer automatiquement.
    /// </summary>
    public bool? RunOnBK { get; set; }
}
