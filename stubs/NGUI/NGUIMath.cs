// Stand-in of the NGUI UI kit: NGUIMath helpers.
public static class NGUIMath
{
	// Wraps val into [0, max).
	public static int RepeatIndex(int val, int max)
	{
		if (max < 1)
			return 0;
		int r = val % max;
		return r < 0 ? r + max : r;
	}
}
