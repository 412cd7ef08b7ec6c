namespace SlimServer
{
	/// <summary>
	/// Description of MusicFolder.
	/// </summary>
	public class MusicFolder
	{
		/// <summary>
		/// This class has no members and holds no state.
		/// </summary>
		public MusicFolder()
		{
		}
	}
}
