namespace CAP.Classes
{
    /// <summary>
    /// Copies the college's data to the remote server (upload screen).
    /// </summary>
    public class UploadData
    {
    }
}
