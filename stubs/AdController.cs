// Stand-in for the ad SDK: it prints what it is asked, and no ad is fetched or shown.
using System;

public class AdController
{
	public const int TYPE_DISPLAY = 0;

	public static void initAdWithSectionId (string sectionId, int type)
	{
		Console.WriteLine("AdController.initAdWithSectionId " + sectionId + " " + type);
	}

	public static void loadAd ()
	{
		Console.WriteLine("AdController.loadAd");
	}
}
