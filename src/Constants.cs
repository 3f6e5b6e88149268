public class Constants
{
	// Seconds for each level: a row per episode, a column per level of the level list.
	public static float[,] timePerLevel = {
		{ 120, 60, 75, 90, 105 },
		{ 60, 75, 90, 105, 120 }
	};
}
