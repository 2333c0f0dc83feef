// Stand-in for the ad banner, which is not rebuilt: it only prints.
using System;
using UnityEngine;

public class BannerControllerScript : MonoBehaviour {
    public void ShowBanner() => Console.WriteLine("banner shown");
    public void HideBanner() => Console.WriteLine("banner hidden");
}
