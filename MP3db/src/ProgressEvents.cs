using System;

namespace MP3db
{
    /// <summary>
    /// Progress of a long task (scan, iTunes import, thumbnail regeneration, catalog): a percentage
    /// and a line of status text.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        public int percentComplete;
        public string statusMsg;

        public ProgressEventArgs(int percentComplete, string statusMsg)
        {
            this.percentComplete = percentComplete;
            this.statusMsg = statusMsg;
        }
    }

    public delegate void ScanPercentCompletedHandler(object sender, ProgressEventArgs e);
    public delegate void PercentCompletedHandler(object sender, ProgressEventArgs e);
    public delegate void RegenPercentCompletedHandler(object sender, ProgressEventArgs e);
    public delegate void CatalogPercentCompletedHandler(object sender, ProgressEventArgs e);
    public delegate void DivContentHandler(object sender, DivContentEventArgs e);
    public delegate void ArtistDivContentHandler(object sender, ArtistDivContentEventArgs e);
}
