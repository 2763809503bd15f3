/*
 * Runs two timed ad loops: one shows the banner for 20 seconds after each aspetPic wait, the other
 * shows the interstitial after each aspet wait; fermaBanner ends both at their next onlinematch
 * check.
 */
using UnityEngine;
using System.Collections;
 
public class AgoAttivBanner : MonoBehaviour {
public AndroidAdMobBanner bann;
public AndroidAdMobBannerInterstitial bannInt;

private float aspet;
private float aspetPic;
private int onlinematch;

void Start () {
aspet=200f;
aspetPic=150f;
StartCoroutine (attVediBanner());
StartCoroutine (attFullscrAtt());

}

public void fermaBanner(){
onlinematch=1;
bann.HideBanner ();
}

public void ripartiBanner(){
onlinematch=0;
aspetPic=150f;
// Clears the running loops so restarting does not stack duplicate timers; aspet keeps its grown
// value.
StopAllCoroutines();
StartCoroutine (attVediBanner());
StartCoroutine (attFullscrAtt());
}

IEnumerator attVediBanner(){
yield return new WaitForSeconds (aspetPic);
if(onlinematch!=1){
bann.ShowBanner();
yield return new WaitForSeconds (20f);
nonVediBanner();
}
}

void nonVediBanner(){
bann.HideBanner ();
if(onlinematch!=1){
StartCoroutine (attVediBanner());
}
}

IEnumerator attFullscrAtt(){
// Starting from 200, the waits run 230, 260, 290, then 320 and stay there.
if(aspet<300f){
aspet=aspet+30f;
}
yield return new WaitForSeconds (aspet);
if(onlinematch!=1){
VediBannerInt();
}

}

void VediBannerInt(){


if(onlinematch!=1){
bannInt.ShowBanner();
StartCoroutine (attFullscrAtt());
}
}

 
}
