/*
 * Defines three string constants naming pixel snapping modes: always, auto and never.
 */
namespace pumpkin.display
{
	public class PixelSnapping
	{
		public const string ALWAYS = "always";
		public const string AUTO = "auto";
		public const string NEVER = "never";
		
		public PixelSnapping ()
		{
		}
	}
}
