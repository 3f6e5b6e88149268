public class UserPrefs
{
	// modeType: 1 timed race, 2 free mode. accelerometerFactor: 0 wheel, 1 tilt, 2 buttons.
	public static int modeType = 1;
	public static int currentEpisode = 1;
	public static int currentLevel = 1;
	public static int totalCoins;
	public static int accelerometerFactor;
	public static int starsForCurrentLevel;
	public static bool isAccelaratorPressed;
}
