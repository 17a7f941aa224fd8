// Stand-in for the Adfurikun SDK's AdfurikunUtility (interstitials) and Aid's exit dialog: they print and count; nothing is shown.
using System;
using UnityEngine;

public class AdfurikunUtility : MonoBehaviour
{
	public static int InterstitialsShown;

	public void showIntersAd(GameObject caller, int index)
	{
		InterstitialsShown++;
		Console.WriteLine("Adfurikun interstitial " + index);
	}
}

public static class Aid
{
	public static int DialogsShown;

	public static void showDialog()
	{
		DialogsShown++;
		Console.WriteLine("Aid dialog");
	}
}
