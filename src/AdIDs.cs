/// <summary>
/// CurrentDownloadGame is the 1-based slot of the promoted game that free cash offers now.
/// </summary>
public class AdIDs
{
    public static int CurrentDownloadGame = 1;
}
