using UnityEngine;
using UnityEngine.Advertisements;

//Rewarded video: stateAd is set when an ad is watched to the end, and its payer clears it
[System.Serializable]
public class UnityAds : MonoBehaviour
{
public bool stateAd;

public void ShowRewardedAd (){
ShowOptions options = new ShowOptions();
options.resultCallback = HandleShowResult;
Advertisement.Show("rewardedVideo", options);
}

private void HandleShowResult (ShowResult result){
if(result == ShowResult.Finished)
stateAd = true;
}
}
