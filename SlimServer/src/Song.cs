/*
 * Holds one playlist entry as filled by SlimServerAPI.getSongFromPlaylist. ToString fills
 * printFormat's bracket placeholders from its fields, and play asks the API it was built with to
 * jump to its index.
 */
using System;

namespace SlimServer
{
	/// <summary>
	/// Description of Song.
	/// </summary>
	public class Song
	{
		public string title;
		public string artist;
		public string album;
		public string genre;
		public string path;
		public double duration;
		public int index;
		public string printFormat="[i]. [t] ([a])";
		private SlimServerAPI slimServer;
		
		public Song(SlimServerAPI slimServer)
		{
			this.slimServer=slimServer;
		}
		
		public override string ToString()
		{
			string rep=printFormat;
			rep=rep.Replace("[g]", genre);
			rep=rep.Replace("[a]", artist);
			rep=rep.Replace("[b]", album);
			rep=rep.Replace("[t]", title);
			rep=rep.Replace("[d]", duration.ToString());
			rep=rep.Replace("[p]", path);
			// The index is zero-based, so "[i]" prints the first entry as 0.
			rep=rep.Replace("[i]", index.ToString());
			return rep;
		}
		
		public void play()
		{
			slimServer.playSongFromPlaylist(index);
		}
	}
}
