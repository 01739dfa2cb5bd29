// Stand-in for the VoxelBusters Cross Platform Native Plugins' VoxelBusters.Utility.PlayerSettings:
// the bundle version of the build. Written for this project from the game's call sites; see README.md.
namespace VoxelBusters.Utility
{
	public static class PlayerSettings
	{
		/// <summary>What GetBundleVersion reports.</summary>
		public static string BundleVersion = "1.0";

		public static string GetBundleVersion() { return BundleVersion; }
	}
}
